/*
 * Marks which car is selected on the selection screen. Start finds the three car objects by name
 * and keeps each one's second child. Update then activates only the child of the car whose name
 * matches the game controller's selected car and deactivates the others. A car object not found at
 * Start stays null and is skipped afterwards. GameObject.Find does not see inactive objects, such
 * as the buttons hidden for unowned cars.
 */
using UnityEngine;

public class SelectCarUI : MonoBehaviour
{
    private GameController gameControl;
    private Transform bugCar;
    private Transform miniCar;
    private Transform rallyCar;
    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
        if (GameObject.Find("Bug Car") != null)
        {
            bugCar = GameObject.Find("Bug Car").transform.GetChild(1);
        }
        
        if (GameObject.Find("Mini Car") != null)
        {
            miniCar = GameObject.Find("Mini Car").transform.GetChild(1);
        }

        if (GameObject.Find("Rally Car") != null)
        {
            rallyCar = GameObject.Find("Rally Car").transform.GetChild(1);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // A selected car is required here. Any name other than the three leaves every marker as it
        // was.
        if (gameControl.selectedCar.name == "Bug Car")
        {
            if(bugCar != null)
            {
                bugCar.gameObject.SetActive(true);
            }
            if (miniCar != null)
            {
                miniCar.gameObject.SetActive(false);
            }
            if (rallyCar != null)
            {
                rallyCar.gameObject.SetActive(false);
            }
            
        } else if(gameControl.selectedCar.name == "Mini Car")
        {
            if (bugCar != null)
            {
                bugCar.gameObject.SetActive(false);
            }
            if (miniCar != null)
            {
                miniCar.gameObject.SetActive(true);
            }
            if (rallyCar != null)
            {
                rallyCar.gameObject.SetActive(false);
            }

        } else if (gameControl.selectedCar.name == "Rally Car")
        {
            
            if (bugCar != null)
            {
                bugCar.gameObject.SetActive(false);
            }
            if (miniCar != null)
            {
                miniCar.gameObject.SetActive(false);
            }
            if (rallyCar != null)
            {
                rallyCar.gameObject.SetActive(true);
            }
        }
    }
}
