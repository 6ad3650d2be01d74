/*
 * Keeps a UI toggle in step with the GameController's muted flag. Start copies the flag into the
 * toggle, and checkToggle writes the toggle state back.
 */
using UnityEngine;

public class ToggleSound : MonoBehaviour
{
	private GameController gameControl;
	public UnityEngine.UI.Toggle toggle;

	// Start is called before the first frame update
	void Start()
    {
		gameControl = GameObject.Find("GameController").GetComponent<GameController>();
		toggle.isOn = gameControl.muted;
	}

	public void checkToggle()
	{
		if (toggle.isOn) {
			gameControl.muted = true;
		} else {
			gameControl.muted = false;
		}
	}
}
