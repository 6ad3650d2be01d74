/*
 * Runs the car upgrade shop. Each car button in the scene first asks the GameController to select
 * that car, then rebuilds the upgrade panel from the UpgradeDatabase for the selected car, showing
 * three options in each of four categories. Each option shows its cost, or "Purchased" when its
 * name matches the owned car's current upgrade in that category. Buying checks and deducts coins,
 * stores a copy of the upgrade on the owned car, rebuilds the panel and saves. The GameController
 * found in Start holds the coins, the selected car and the owned-car data, and every method below
 * relies on it.
 */
using TMPro;
using UnityEngine;

public class ShopUpgradeController : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned for every option; child 0 must hold the name label and child 1 the cost or
	/// status label, both TextMeshProUGUI.
	/// </summary>
	public GameObject upgradeBtn;
	public GameObject selectCarPanel;
	public GameObject upgradePanel;
	/// <summary>
	/// Category containers; clearButtons expects each one to hold at least three children once a
	/// panel has been loaded.
	/// </summary>
	public Transform engineUpgradePanel;
	public Transform suspensionUpgradePanel;
	public Transform tiresUpgradePanel;
	public Transform weightReductionUpgradePanel;
	/// <summary>
	/// One database per car model; createUpgradeBtns reads entries 0 to 2 of every list, so each
	/// list needs at least three items.
	/// </summary>
	public UpgradeDatabase bugUpgrades;
	public UpgradeDatabase miniUpgrades;
	public UpgradeDatabase rallyUpgrades;
	private GameController gameControl;

	// Start is called before the first frame update
	void Start()
	{
		//Get game controller
		gameControl = GameObject.Find("GameController").GetComponent<GameController>();

		GameObject.Find("Rally Car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			gameControl.selectCar("Rally Car");
		});
		GameObject.Find("Bug Car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			gameControl.selectCar("Bug Car");
		});
		GameObject.Find("Mini Car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			gameControl.selectCar("Mini Car");
		});

		// These listeners are added after the selectCar ones, and UnityEvent calls runtime
		// listeners in the order they were added, so the reload already sees the newly selected
		// car.
		GameObject.Find("Rally Car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			loadUpgradePanel();
		});
		GameObject.Find("Bug Car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			loadUpgradePanel();
		});
		GameObject.Find("Mini Car").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			loadUpgradePanel();
		});
	}

	//Load current upgrades for the selected car.
	public void loadUpgradePanel()
	{
		// All four panels are filled together, so checking the engine panel tells whether old
		// buttons exist.
		if (engineUpgradePanel.childCount != 0) {
			clearButtons();
		}

		// The old buttons are already cleared, so with no selected car the panel stays empty and
		// only the alert appears.
		if (gameControl.selectedCar != null) {
			// Names must match exactly; an unknown name builds no buttons but still switches to
			// the upgrade panel.
			if (gameControl.selectedCar.name == "Bug Car") {
				createUpgradeBtns(bugUpgrades, "Bug Car");
			}
			else if (gameControl.selectedCar.name == "Mini Car") {
				createUpgradeBtns(miniUpgrades, "Mini Car");
			}
			else if (gameControl.selectedCar.name == "Rally Car") {
				createUpgradeBtns(rallyUpgrades, "Rally Car");
			}

			selectCarPanel.SetActive(false);
			upgradePanel.SetActive(true);
		}
		else {
			gameControl.alertMessageBox("Sorry, you dont own this car!");
		}
	}

	/// <summary>
	/// Destroy takes effect only at the end of the frame, so child indices do not shift during
	/// these calls, and the new buttons added straight after are appended behind the old ones.
	/// </summary>
	public void clearButtons()
	{
		Destroy(engineUpgradePanel.GetChild(2).gameObject);
		Destroy(engineUpgradePanel.GetChild(1).gameObject);
		Destroy(engineUpgradePanel.GetChild(0).gameObject);

		Destroy(suspensionUpgradePanel.GetChild(2).gameObject);
		Destroy(suspensionUpgradePanel.GetChild(1).gameObject);
		Destroy(suspensionUpgradePanel.GetChild(0).gameObject);

		Destroy(tiresUpgradePanel.GetChild(2).gameObject);
		Destroy(tiresUpgradePanel.GetChild(1).gameObject);
		Destroy(tiresUpgradePanel.GetChild(0).gameObject);

		Destroy(weightReductionUpgradePanel.GetChild(2).gameObject);
		Destroy(weightReductionUpgradePanel.GetChild(1).gameObject);
		Destroy(weightReductionUpgradePanel.GetChild(0).gameObject);
	}

	//Create buttons containing the corresponding upgradable attributes of the selected car.
	public void createUpgradeBtns(UpgradeDatabase database, string carName)
	{
		for (int i = 0; i < 3; i++) {
			// Each entry is copied, so the click handler and the car record get their own object
			// rather than the asset's list element.
			createUpgradeBtn(engineUpgradePanel, database.duplicateUpgrade(database.engines[i]), carName);
			createUpgradeBtn(suspensionUpgradePanel, database.duplicateUpgrade(database.suspensions[i]), carName);
			createUpgradeBtn(tiresUpgradePanel, database.duplicateUpgrade(database.tires[i]), carName);
			createUpgradeBtn(weightReductionUpgradePanel, database.duplicateUpgrade(database.weightReduction[i]), carName);
		}
	}

	//Create engine upgrade buttons.
	public void createUpgradeBtn(Transform parent, Engine upgrade, string carName)
	{
		// Instantiated under the category panel, after any existing children.
		GameObject btn = Instantiate(upgradeBtn, parent);
		btn.name = upgrade.name;
		btn.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = upgrade.name;
		// Ownership is decided by name alone; a matching option gets no click listener, so it
		// cannot be bought twice.
		if (gameControl.carData.findOwnedCar(carName).upgradedEngine.name != upgrade.name) {
			// The closure captures this upgrade copy and car name, so each button buys its own
			// option.
			btn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				applyUpgrade(upgrade, carName);
			});
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Cost:" + upgrade.cost;
		} else {
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Purchased";
		}
	}

	//Create suspension upgrade buttons.
	public void createUpgradeBtn(Transform parent, Suspension upgrade, string carName)
	{
		GameObject btn = Instantiate(upgradeBtn, parent);
		btn.name = upgrade.name;
		btn.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = upgrade.name;
		// Same name check as for engines, against the owned car's suspension.
		if (gameControl.carData.findOwnedCar(carName).upgradedSuspension.name != upgrade.name) {
			btn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				applyUpgrade(upgrade, carName);
			});
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Cost:" + upgrade.cost;
		}
		else {
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Purchased";
		}
	}

	//Create tires upgrade buttons.
	public void createUpgradeBtn(Transform parent, Tires upgrade, string carName)
	{
		GameObject btn = Instantiate(upgradeBtn, parent);
		btn.name = upgrade.name;
		btn.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = upgrade.name;
		// Same name check, against the owned car's tires.
		if (gameControl.carData.findOwnedCar(carName).upgradedTires.name != upgrade.name) {
			btn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				applyUpgrade(upgrade, carName);
			});
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Cost:" + upgrade.cost;
		}
		else {
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Purchased";
		}
	}

	//Create weight reduction upgrade buttons.
	public void createUpgradeBtn(Transform parent, WeightReduction upgrade, string carName)
	{
		GameObject btn = Instantiate(upgradeBtn, parent);
		btn.name = upgrade.name;
		btn.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = upgrade.name;
		// Same name check, against the owned car's weight reduction.
		if (gameControl.carData.findOwnedCar(carName).upgradedWeightReduction.name != upgrade.name) {
			btn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				applyUpgrade(upgrade, carName);
			});
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Cost:" + upgrade.cost;
		}
		else {
			btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Purchased";
		}
	}

	//Apply engine upgrade to current selected car.
	public void applyUpgrade(Engine upgrade, string carName)
	{
		// Affordable when coins equal the cost: with 300 coins, a 300 upgrade leaves 0, while a
		// 301 upgrade is refused.
		if (gameControl.coins >= upgrade.cost) {
			gameControl.carData.findOwnedCar(carName).upgradedEngine = upgrade;
			gameControl.coins = gameControl.coins - upgrade.cost;
			// The reload runs after the record and the coins change, so the bought option now
			// shows "Purchased". saveGame follows, so both changes are saved.
			loadUpgradePanel();
			gameControl.saveGame();
			gameControl.alertMessageBox("Purchased!");
		} else {
			gameControl.alertMessageBox("Sorry, Insufficient funds.");
		}
	}

	//Apply suspension upgrade to current selected car.
	public void applyUpgrade(Suspension upgrade, string carName)
	{
		// Same purchase flow as for engines, storing the suspension.
		if (gameControl.coins >= upgrade.cost) {
			gameControl.carData.findOwnedCar(carName).upgradedSuspension = upgrade;
			gameControl.coins = gameControl.coins - upgrade.cost;
			loadUpgradePanel();
			gameControl.saveGame();
			gameControl.alertMessageBox("Purchased!");
		}
		else {
			gameControl.alertMessageBox("Sorry, Insufficient funds.");
		}
	}

	//Apply tires upgrade to current selected car.
	public void applyUpgrade(Tires upgrade, string carName)
	{
		// Same purchase flow, storing the tires.
		if (gameControl.coins >= upgrade.cost) {
			gameControl.carData.findOwnedCar(carName).upgradedTires = upgrade;
			gameControl.coins = gameControl.coins - upgrade.cost;
			loadUpgradePanel();
			gameControl.saveGame();
			gameControl.alertMessageBox("Purchased!");
		}
		else {
			gameControl.alertMessageBox("Sorry, Insufficient funds.");
		}
	}

	//Apply weight reduction upgrade to current selected car.
	public void applyUpgrade(WeightReduction upgrade, string carName)
	{
		// Same purchase flow, storing the weight reduction.
		if (gameControl.coins >= upgrade.cost) {
			gameControl.carData.findOwnedCar(carName).upgradedWeightReduction = upgrade;
			gameControl.coins = gameControl.coins - upgrade.cost;
			loadUpgradePanel();
			gameControl.saveGame();
			gameControl.alertMessageBox("Purchased!");
		}
		else {
			gameControl.alertMessageBox("Sorry, Insufficient funds.");
		}
	}
}
