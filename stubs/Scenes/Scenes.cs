// Stand-in for what the Unity editor's scene and asset files would hold (not those files): the four
// scenes, the prefabs and the data assets, built in code with only the objects, names, wiring and
// inspector values that the scripts use, in an order that lets each Start find what it needs.
using SimpleInputNamespace;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Made once a run and shared by every scene.
    /// </summary>
    public static Assets assets;

    public static void Build(int index)
    {
        assets = assets ?? new Assets();
        if (index == 0)
        {
            Menu();
        }
        else if (index == 1)
        {
            Drive();
        }
        else if (index == 2)
        {
            Shop();
        }
        else if (index == 3)
        {
            SelectCar();
        }
    }

    private static void Menu()
    {
        GameController game = Obj("GameController").AddComponent<GameController>();
        game.carData = assets.carData;
        game.messagePanel = assets.messageBox;
        GameObject canvas = Canvas();
        SceneController scene = Obj("SceneController").AddComponent<SceneController>();
        Btn("Play", canvas, () => scene.LoadScene(3));
        Btn("Shop", canvas, () => scene.LoadScene(2));
        Btn("Quit", canvas, game.QuitGame);
        Btn("Reset", canvas, game.resetSave);
        GameObject mute = Obj("Mute", canvas);
        ToggleSound sound = mute.AddComponent<ToggleSound>();
        sound.toggle = mute.AddComponent<Toggle>();
        sound.toggle.onValueChanged.AddListener(on => sound.checkToggle());
    }

    private static void Drive()
    {
        ScenarioControl run = Obj("ScenarioControl").AddComponent<ScenarioControl>();
        SceneController scene = Obj("SceneController").AddComponent<SceneController>();
        GameObject canvas = Canvas();
        run._timeTxt = Text("TimeTxt", canvas);
        run._distanceTxt = Text("DistanceTxt", canvas);
        Obj("Left", canvas).AddComponent<AxisInputUI>().value = -1;
        Obj("Right", canvas).AddComponent<AxisInputUI>().value = 1;
        run.pauseBtn = Btn("Pause", canvas, run.pauseGame);
        run.pauseCanvas = Obj("PauseCanvas", canvas);
        Btn("Resume", run.pauseCanvas, run.unpauseGame);
        Btn("Menu", run.pauseCanvas, () => scene.LoadScene(0));
        run.pauseCanvas.SetActive(false);
        run.crashPanel = Obj("ResultPanel", canvas);
        run.resultPanelTitleTxt = Text("ResultTitleTxt", run.crashPanel);
        run.coinsCollectedTxt = Text("CoinsCollectedTxt", run.crashPanel);
        run.resultCoinTxt = Text("RewardTxt", run.crashPanel);
        run.resultDistanceTxt = Text("ResultDistanceTxt", run.crashPanel);
        run.resultTimeTxt = Text("ResultTimeTxt", run.crashPanel);
        Btn("Menu", run.crashPanel, () => scene.LoadScene(0));
        run.winCoins = 500;
        run.rewardMultiplier = 0.5f;
        run.startPos = new Vector3(0, 1, 0);
        run.crashChecker = true;

        GameObject camera = Obj("Main Camera", null, 0, 1);
        CameraZoom zoom = camera.AddComponent<CameraZoom>();
        zoom.cam = camera.AddComponent<Camera>();
        zoom.startSize = 5;
        zoom.maxSize = 10;
        zoom.cutOffHeight = 2;
        zoom.zoomFactor = 1;
        zoom.dampening = 2;
        camera.AddComponent<SideFollowCamera>();

        GameObject ground = Obj("Ground");
        ground.tag = "Ground";
        ground.AddComponent<Collider2D>();
        ground.AddComponent<DetectCar>();
        for (int i = 1; i <= 3; i++)
        {
            GameObject coin = Obj("Coin" + i, null, 20 * i, 1);
            coin.tag = "Coin";
            coin.AddComponent<Collider2D>().isTrigger = true;
            coin.AddComponent<Coin>().coinValue = 10;
            coin.AddComponent<SpriteRenderer>();
            coin.AddComponent<AudioSource>();
        }
        GameObject finish = Obj("FinishLine", null, 100, 1);
        finish.AddComponent<Collider2D>().isTrigger = true;
        finish.AddComponent<FinishLine>().scenarioControl = run;
        finish.AddComponent<AudioSource>();
        GameObject button = Obj("ButtonDrive", null, 0, -5);
        button.AddComponent<Collider2D>();
        button.AddComponent<ButtonDrive>();
    }

    private static void Shop()
    {
        GameObject shop = Obj("Shop");
        ShopUpgradeController upgrades = shop.AddComponent<ShopUpgradeController>();
        shop.AddComponent<ShopCarController>().carData = assets.carData;
        ShopController panels = shop.AddComponent<ShopController>();
        GameObject canvas = Canvas();
        SceneController scene = Obj("SceneController").AddComponent<SceneController>();

        panels.shopMenuPanel = Obj("ShopMenu", canvas);
        Btn("Upgrades", panels.shopMenuPanel, panels.loadSelectCarPanel);
        Btn("Buy Cars", panels.shopMenuPanel, panels.loadCarPurchasePanel);
        Btn("Menu", panels.shopMenuPanel, () => scene.LoadScene(0));

        panels.upgradeSelectCarPanel = upgrades.selectCarPanel = Obj("SelectCarPanel", canvas);
        foreach (Car car in assets.carData.allCars)
        {
            Btn(car.name, upgrades.selectCarPanel);
        }
        Btn("Back", upgrades.selectCarPanel, panels.loadShopMenu);

        panels.upgradePanel = upgrades.upgradePanel = Obj("UpgradePanel", canvas);
        upgrades.engineUpgradePanel = Obj("EnginePanel", upgrades.upgradePanel).transform;
        upgrades.suspensionUpgradePanel = Obj("SuspensionPanel", upgrades.upgradePanel).transform;
        upgrades.tiresUpgradePanel = Obj("TiresPanel", upgrades.upgradePanel).transform;
        upgrades.weightReductionUpgradePanel = Obj("WeightReductionPanel", upgrades.upgradePanel).transform;
        Btn("Back", upgrades.upgradePanel, panels.loadSelectCarPanel);
        upgrades.upgradeBtn = assets.upgradeBtn;
        upgrades.rallyUpgrades = assets.carData.allCars[0].upgradeDatabase;
        upgrades.bugUpgrades = assets.carData.allCars[1].upgradeDatabase;
        upgrades.miniUpgrades = assets.carData.allCars[2].upgradeDatabase;

        panels.carPurchasePanel = Obj("CarPurchasePanel", canvas);
        foreach (string name in new[] { "RallyCarPurchaseBtn", "BugCarPurchaseBtn", "MiniCarPurchaseBtn" })
        {
            Text("Text", Btn(name, panels.carPurchasePanel));
        }
        Btn("Back", panels.carPurchasePanel, panels.loadShopMenu);
    }

    private static void SelectCar()
    {
        GameObject canvas = Canvas();
        foreach (string name in new[] { "Bug Car", "Mini Car", "Rally Car" })
        {
            GameObject button = Btn(name, canvas);
            Text("Label", button, name);
            Obj("Highlight", button).SetActive(false);
        }
        Obj("SelectCarUI").AddComponent<SelectCarUI>();
        SceneController scene = Obj("SceneController").AddComponent<SceneController>();
        Btn("Play", canvas, () => scene.LoadScene(1));
        Btn("Menu", canvas, () => scene.LoadScene(0));
    }

    private static GameObject Canvas()
    {
        GameObject canvas = Obj("Canvas");
        Text("CoinsTxt", canvas);
        return canvas;
    }

    internal static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    internal static TextMeshProUGUI Text(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI label = Obj(name, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    internal static GameObject Btn(string name, GameObject parent, UnityAction onClick = null)
    {
        GameObject go = Obj(name, parent);
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return go;
    }
}
