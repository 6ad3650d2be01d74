/*
 * Runs the car shop. Start finds the three purchase buttons by name and labels each one with its
 * price or as already purchased. A purchase checks ownership and coins, adds a fresh copy of the
 * car to the owned list, relabels the buttons, takes the cost and saves. If a check fails, a
 * message box is shown instead.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ShopCarController : MonoBehaviour
{
    public CarDatabase carData;
    private GameObject rallyBtn;
    private GameObject miniBtn;
    private GameObject bugBtn;
    private GameController gameControl;

    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
        rallyBtn = GameObject.Find("RallyCarPurchaseBtn");
        miniBtn = GameObject.Find("MiniCarPurchaseBtn");
        bugBtn = GameObject.Find("BugCarPurchaseBtn");

        createCarPurchaseButtons();
    }

    /// <summary>
    /// Coins are changed directly here rather than through addCoins, so saveGame is called
    /// explicitly. For example, 1500 coins against a cost of 1500 is enough and leaves 0.
    /// </summary>
    public void purchaseCar(Car car)
    {
        if(carData.findOwnedCar(car.name) == null)
        {
            if(gameControl.coins >= car.cost)
            {
                carData.ownedCars.Add(carData.duplicateCar(car.name));
                // The buttons are rebuilt right after the car is added, so the bought car's button
                // already reads Already Purchased.
                createCarPurchaseButtons();
                gameControl.coins -= car.cost;
                gameControl.saveGame();
            } else
            {
                gameControl.alertMessageBox("Sorry, Insufficient funds.");
            }
            
        } else
        {
            gameControl.alertMessageBox("You already own this car.");
        }
        
    }
    public void createCarPurchaseButtons()
    {
        // allCars entries 0, 1 and 2 are tied to the rally, bug and mini buttons, so the list
        // order has to follow this mapping.
        createCarPurchasebutton(carData.allCars[0], rallyBtn);
        createCarPurchasebutton(carData.allCars[1], bugBtn);
        createCarPurchasebutton(carData.allCars[2], miniBtn);
    }

    public void createCarPurchasebutton(Car car, GameObject btn)
    {
        if (carData.findOwnedCar(car.name) == null)
        {
            btn.GetComponentInChildren<TextMeshProUGUI>().text = "Cost: " + car.cost;
            // Listeners are cleared before adding one, so relabeling again does not stack purchase
            // handlers. An owned car's button is left with no listener.
            btn.GetComponent<Button>().onClick.RemoveAllListeners();
            btn.GetComponent<Button>().onClick.AddListener(() => purchaseCar(car));
        } else
        {
            btn.GetComponentInChildren<TextMeshProUGUI>().text = "Already Purchased";
            btn.GetComponent<Button>().onClick.RemoveAllListeners();
        }
    }
}
