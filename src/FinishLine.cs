/*
 * Ends the run as a win when a Player-tagged collider enters this trigger. It plays this object's
 * sound only if the game controller is not muted.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
    private GameController gameControl;
    public ScenarioControl scenarioControl;
    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (!gameControl.muted)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            scenarioControl.win();
        }
    }

}
