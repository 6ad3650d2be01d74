/*
 * Loads scenes by build index and keeps the game controller alive across the load. Its coins, save
 * data and selected car therefore carry into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    private GameController gameControl;
    private void OnLevelWasLoaded(int level)
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
    }
    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
    }

    public void LoadScene(int num)
    {
        SceneManager.LoadScene(num);
        DontDestroyOnLoad(gameControl);
    }
}
