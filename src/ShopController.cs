/*
 * Switches the shop between its four panels by showing one and hiding the rest. Start opens the
 * main menu. The upgrade panel is rebuilt from the selected car each time it opens, using the
 * ShopUpgradeController on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
    public GameObject shopMenuPanel;
    public GameObject upgradeSelectCarPanel;
    public GameObject upgradePanel;
    public GameObject carPurchasePanel;
    private ShopUpgradeController upgradeControl;
    private GameController gameControl;

    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
        // The upgrade controller is read from this same object, so both components must sit
        // together.
        upgradeControl = gameObject.GetComponent<ShopUpgradeController>();
        loadShopMenu();
        
    }

    public void loadSelectCarPanel()
    {
        upgradePanel.SetActive(false);
        carPurchasePanel.SetActive(false);
        shopMenuPanel.SetActive(false);

        upgradeSelectCarPanel.SetActive(true);
    }
    public void loadUpgradePanel()
    {
        upgradeSelectCarPanel.SetActive(false);
        carPurchasePanel.SetActive(false);
        shopMenuPanel.SetActive(false);
        
        // The engine panel's child count serves as the check for whether old upgrade buttons still
        // need clearing.
        if (upgradeControl.engineUpgradePanel.childCount != 0)
        {
            upgradeControl.clearButtons();
        }

        // Any other car name, or no selected car, builds no buttons but still opens the panel.
        if (gameControl.selectedCar?.name == "Bug Car")
        {
            // Each car name picks its own upgrade list from the upgrade controller and passes that
            // name along with it.
            upgradeControl.createUpgradeBtns(upgradeControl.bugUpgrades, "Bug Car");
        }
        else if (gameControl.selectedCar?.name == "Mini Car")
        {
            upgradeControl.createUpgradeBtns(upgradeControl.miniUpgrades, "Mini Car");
        }
        else if (gameControl.selectedCar?.name == "Rally Car")
        {
            upgradeControl.createUpgradeBtns(upgradeControl.rallyUpgrades, "Rally Car");
        }
        
            upgradePanel.SetActive(true);
    }

    public void loadCarPurchasePanel()
    {
        shopMenuPanel.SetActive(false);
        upgradeSelectCarPanel.SetActive(false);
        upgradePanel.SetActive(false);
        carPurchasePanel.SetActive(true);
    }

    public void loadShopMenu()
    {
        shopMenuPanel.SetActive(true);
        upgradeSelectCarPanel.SetActive(false);
        upgradePanel.SetActive(false);
        carPurchasePanel.SetActive(false);
    }
}
