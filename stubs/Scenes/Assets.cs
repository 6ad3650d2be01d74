// Stand-in for what the Unity editor's asset files would hold (not those files): the prefabs (a car
// for each car, the message box, the upgrade button) and the data assets (the cars and, for each, three
// tiers of each part, index = place in its list). Plain numbers.
using UnityEngine;
using static Scenes;

public class Assets
{
    public CarDatabase carData = ScriptableObject.CreateInstance<CarDatabase>();
    public GameObject messageBox;
    public GameObject upgradeBtn;

    public Assets()
    {
        Player.asset = true;
        messageBox = Obj("MessageBox");
        Text("Text", messageBox);
        ClosePopMessageBox box = messageBox.AddComponent<ClosePopMessageBox>();
        Btn("Close", messageBox, box.closeMessageBox);
        messageBox.SetActive(false);

        upgradeBtn = Btn("UpgradeBtn", null);
        Text("Name", upgradeBtn);
        Text("Cost", upgradeBtn);

        // The shop's purchase buttons map by this order: Rally Car, Bug Car, Mini Car.
        carData.allCars.Add(MakeCar("Rally Car", 3000, 120, Car.DriveTrain.AllWheel, 900));
        carData.allCars.Add(MakeCar("Bug Car", 0, 80, Car.DriveTrain.RearWheel, 600));
        carData.allCars.Add(MakeCar("Mini Car", 1500, 100, Car.DriveTrain.FrontWheel, 750));
        Player.asset = false;
    }

    private static Car MakeCar(string name, int cost, float mass, Car.DriveTrain driveTrain, float speed)
    {
        GameObject go = Obj(name);
        go.tag = "Player";
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Collider2D>();
        ControlCar control = go.AddComponent<ControlCar>();
        control.fWheel = go.AddComponent<WheelJoint2D>();
        control.rWheel = go.AddComponent<WheelJoint2D>();
        control.drivePitch = 2;
        go.AddComponent<AudioSource>();
        go.AddComponent<PickUps>();
        GameObject body = Obj("Body", go);
        body.AddComponent<Collider2D>();
        body.AddComponent<BodyCollision>();
        body.AddComponent<AudioSource>();
        Obj("RaycastOrigin", go, 0, -0.6f);
        control.fWheelRB = Obj("FrontWheel", go, 1, -0.4f).AddComponent<Rigidbody2D>();
        control.rWheelRB = Obj("RearWheel", go, -1, -0.4f).AddComponent<Rigidbody2D>();

        UpgradeDatabase upgrades = ScriptableObject.CreateInstance<UpgradeDatabase>();
        upgrades.carName = name;
        for (int i = 0; i < 3; i++)
        {
            upgrades.engines.Add(new Engine("Engine " + (i + 1), i, 10 * i, 200 + 300 * i, 100 * i, 200 * i));
            upgrades.suspensions.Add(new Suspension("Suspension " + (i + 1), i, 5 * i, 150 + 250 * i, 0.1f * i, i));
            upgrades.tires.Add(new Tires("Tires " + (i + 1), i, 2 * i, 100 + 200 * i, 0.2f + 0.35f * i, 0.3f - 0.1f * i));
            upgrades.weightReduction.Add(new WeightReduction("Weight Reduction " + (i + 1), i, -10 * i, 250 + 250 * i, 50 * i));
        }
        return new Car(name, cost, go, mass, driveTrain,
            new Engine("Stock Engine", 0, 50, 0, speed, 1000),
            new Suspension("Stock Suspension", 0, 20, 0, 0.3f, 3),
            new Tires("Stock Tires", 0, 5, 0, 0.5f, 0.1f),
            new WeightReduction("Stock Body", 0, 0, 0, 150),
            upgrades.engines[0], upgrades.suspensions[0], upgrades.tires[0], upgrades.weightReduction[0], upgrades);
    }
}
