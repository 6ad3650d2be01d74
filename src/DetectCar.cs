/*
 * Tracks whether the car touches this object. A collision with a Player-tagged body clears the
 * car's inAir flag, and leaving that contact sets it again, which allows air rotation.
 */
using UnityEngine;

public class DetectCar : MonoBehaviour
{
    private ControlCar car;
    private GameController gameControl;
    // Start is called before the first frame update
    void Start()
    {
        car = GameObject.Find("Car").GetComponent<ControlCar>();

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            car.inAir = false;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {

            car.inAir = true;
        }
    }

}
