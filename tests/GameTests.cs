using System.IO;
using SimpleInputNamespace;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's jobs, each played through the scenes and the stand-in's frame as a player reaches it.
/// </summary>
public class GameTests : Run
{
    [Fact]
    public void StartWithNoSaveGivesTheBugCarAndSaves()
    {
        Start();
        // The save is a coins line, then one "name,tiers" line per owned car; with no save the Bug
        // Car is added at tier 0000.
        Assert.Equal("0\nBug Car,0000\n", Save);
        Assert.Equal("0", Text("CoinsTxt"));
    }

    [Fact]
    public void SaveLoadsCoinsAndTiersAddsTheBugCarResetsAndQuits()
    {
        Start("500\nMini Car,2102\n");
        Car mini = Game.carData.findOwnedCar("Mini Car");
        Assert.Equal(500, Game.coins);
        // The four digits of "2102" are read in this order: engine, suspension, tires, weight
        // reduction.
        Assert.Equal((2, 1, 0, 2), (mini.upgradedEngine.index, mini.upgradedSuspension.index, mini.upgradedTires.index, mini.upgradedWeightReduction.index));
        // Loading appends the Bug Car when the save lacks it and writes the save back.
        Assert.Equal("500\nMini Car,2102\nBug Car,0000\n", Save);
        Click("Reset");
        // Reset writes 2000 coins and drops every car line.
        Assert.Equal("2000\n", Save);
        Game.coins = 7;
        Click("Quit");
        Assert.True(Player.quit);
        // Quitting saves the coins as they are at that moment, so 7 is written.
        Assert.Equal("7\n", Save);
    }

    [Fact]
    public void SceneChangeKeepsTheGameController()
    {
        Start("300\n");
        GameController game = Game;
        Click("Shop");
        // The same controller outlives the scene load, and ingame is false away from the road.
        Assert.Same(game, Game);
        Assert.False(game.ingame);
        Assert.Equal("300", Text("CoinsTxt"));
    }

    [Fact]
    public void CarSelectSelectsOwnedCarsAndHidesOthers()
    {
        Start();
        Click("Play");
        Assert.Null(Find("Mini Car"));
        Click("Bug Car");
        Assert.Equal("Bug Car", Game.selectedCar.name);
        // Child 1 of a car button is active only while that car is selected.
        Assert.True(Find("Bug Car").transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void DriveSetsTheStatsAndRunsTheDriveTrain()
    {
        Drive("0\nBug Car,1020\n");
        Assert.True(Game.ingame);
        ControlCar car = Get<ControlCar>("Car");
        Assert.Equal((0f, 1f), (car.transform.position.x, car.transform.position.y));
        // Each expected stat is the sum of two terms, matching the tiers in "1020".
        Assert.Equal(80 + 50 + 20 + 10, car.GetComponent<Rigidbody2D>().mass);
        Assert.Equal((0.3f, 3f), (car.fWheel.suspension.dampingRatio, car.rWheel.suspension.frequency));
        Assert.Equal(5 + 4, car.rWheelRB.mass);
        Assert.Equal(0.5f + 0.9f, car.fWheelRB.sharedMaterial.friction, 4);
        Assert.Equal(0.1f + 0.1f, car.rWheelRB.sharedMaterial.bounciness, 4);

        Player.Point(Find("Right"), true);
        Frames(0.1f);
        Assert.True(car.rWheel.useMotor);
        Assert.False(car.fWheel.useMotor);
        Assert.Equal((-(600f + 100), 1000f + 200), (car.rWheel.motor.motorSpeed, car.rWheel.motor.maxMotorTorque));
        Assert.True(car.GetComponent<AudioSource>().pitch > 1);
        Player.Point(Find("Right"), false);
        Player.Point(Find("Left"), true);
        Frames(0.1f);
        Assert.Equal(700f, car.rWheel.motor.motorSpeed);
        Player.Point(Find("Left"), false);
        // The motor is expected off 0.04 s after both buttons are released.
        Frames(0.04f);
        Assert.False(car.rWheel.useMotor);
    }

    [Theory]
    [InlineData("Mini Car", true, false)]
    [InlineData("Rally Car", true, true)]
    public void OtherDriveTrainsRunTheirWheels(string name, bool front, bool rear)
    {
        Drive("0\nMini Car,0000\nRally Car,0000\n", name);
        ControlCar car = Get<ControlCar>("Car");
        Player.Point(Find("Right"), true);
        Frames(0.1f);
        Assert.Equal((front, rear), (car.fWheel.useMotor, car.rWheel.useMotor));
    }

    [Fact]
    public void CarTurnsInTheAirResetsCountsAndIsFollowed()
    {
        Drive();
        GameObject car = Find("Car");
        Transform camera = Find("Main Camera").transform;
        float offset = camera.position.x - car.transform.position.x;
        Player.Contact(car, Find("Ground"), false);
        Player.Point(Find("Right"), true);
        car.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        car.transform.position = new Vector3(0, 8, 0);
        Frames(1);
        Assert.True(car.transform.eulerAngles.z < 0);
        Assert.Equal("Distance: 12m", Text("DistanceTxt"));
        Assert.StartsWith("Time: 1.", Text("TimeTxt"));
        // The camera keeps its starting horizontal offset from the car, to 3 decimal places.
        Assert.Equal(offset, camera.position.x - car.transform.position.x, 3);
        Assert.True(Get<Camera>("Main Camera").orthographicSize > 6);

        car.transform.position = new Vector3(0, -10, 0);
        Player.Frame();
        // "CameraZoom" must never appear in the output, including after a frame with the car at y
        // -10.
        Assert.DoesNotContain("CameraZoom", output.ToString());

        Input.down.Add("r");
        Player.Frame();
        // Pressing "r" returns the car to (0, 1) and levels it.
        Assert.Equal((0f, 1f), (car.transform.position.x, car.transform.position.y));
        Assert.Equal(0, car.transform.eulerAngles.z);
    }

    [Fact]
    public void CoinPaysHidesAndSaves()
    {
        Drive();
        Player.Contact(Find("Car"), Find("Coin1"), true);
        Assert.Equal(10, Game.coins);
        Assert.False(Get<SpriteRenderer>("Coin1").enabled);
        Assert.StartsWith("10\n", Save);
        Assert.Contains("(sound) Coin1", output.ToString());

        // A second contact with the same coin pays nothing.
        Player.Contact(Find("Car"), Find("Coin1"), true);
        Assert.Equal(10, Game.coins);
    }

    [Fact]
    public void StandingStillEndsTheRunWithTheDistanceReward()
    {
        Drive();
        Rigidbody2D body = Get<Rigidbody2D>("Car");
        Player.Contact(Find("Car"), Find("Coin1"), true);
        body.velocity = new Vector2(30, 0);
        Frames(1);
        body.velocity = Vector2.zero;
        Frames(0.9f);
        // 0.9 s of standing still is not yet enough to end the run; 1.1 s is.
        Assert.Null(Find("ResultPanel"));
        Frames(0.2f);
        Assert.Equal(("Hard Luck!", "15", "10"), (Text("ResultTitleTxt"), Text("RewardTxt"), Text("CoinsCollectedTxt")));
        Assert.Equal("Distance Travelled: 30m", Text("ResultDistanceTxt"));
        // 10 from the coin plus a reward of 15 for 30 m.
        Assert.Equal(25, Game.coins);
        Assert.Null(Find("Pause"));
    }

    [Fact]
    public void FinishLinePaysTheWin()
    {
        Drive();
        Player.Contact(Find("Car"), Find("FinishLine"), true);
        Assert.Equal(("Congradulations!", "500"), (Text("ResultTitleTxt"), Text("RewardTxt")));
        Assert.Equal(500, Game.coins);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("(sound) FinishLine", output.ToString());
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Drive();
        Get<Rigidbody2D>("Car").velocity = new Vector2(5, 0);
        Click("Pause");
        string time = Text("TimeTxt");
        Frames(2);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Text("TimeTxt"));
        Click("Resume");
        Assert.Null(Find("Resume"));
        Assert.NotEqual(time, Text("TimeTxt"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BuyingACarTakesItsCostOnce()
    {
        Start("1000\n");
        Click("Shop");
        Click("Buy Cars");
        // 1000 coins are less than the 1500 the Mini Car costs, so the first purchase is refused.
        Assert.Equal(("Already Purchased", "Cost: 1500"), (Text("BugCarPurchaseBtn", 0), Text("MiniCarPurchaseBtn", 0)));
        Click("MiniCarPurchaseBtn");
        Assert.Equal(new[] { "Sorry, Insufficient funds." }, Alerts());
        Game.coins = 2000;
        Click("MiniCarPurchaseBtn");
        Assert.Equal(500, Game.coins);
        Assert.Equal("Already Purchased", Text("MiniCarPurchaseBtn", 0));
        Assert.Equal("500\nBug Car,0000\nMini Car,0000\n", Save);
        Click("MiniCarPurchaseBtn");
        // Calling purchaseCar directly on an owned car gives the second alert and takes no coins.
        Get<ShopCarController>("Shop").purchaseCar(Game.carData.allCars[2]);
        Assert.Equal(500, Game.coins);
        Assert.Equal("You already own this car.", Alerts()[1]);
    }

    [Fact]
    public void UpgradesAreBoughtInstalledAndDrivenWith()
    {
        Start("1000\n");
        Click("Shop");
        Click("Upgrades");
        Click("Rally Car");
        // Rally Car is not owned, so clicking it alerts and the Bug Car is chosen next.
        Click("Bug Car");
        Assert.Equal(("Purchased", "Cost:300"), (Text("Tires 1", 1), Text("Tires 2", 1)));
        Click("Tires 3");
        // Buying Tires 3 costs 500 of the 1000 and saves tires tier 2, as "0020" shows.
        Assert.Equal(("Purchased", "Cost:100"), (Text("Tires 3", 1), Text("Tires 1", 1)));
        Assert.Equal(500, Game.coins);
        Assert.Equal("500\nBug Car,0020\n", Save);
        Click("Engine 3");
        // Engine 3 is refused with the 500 coins left.
        Assert.Equal(new[] { "Sorry, you dont own this car!", "Purchased!", "Sorry, Insufficient funds." }, Alerts());

        // The car chosen in the shop stays selected through the menu to the road.
        Click("Back");
        Click("Back");
        Click("Menu");
        Click("Play");
        Click("Play");
        PhysicsMaterial2D tyre = Get<ControlCar>("Car").fWheelRB.sharedMaterial;
        Assert.Equal(0.5f + 0.9f, tyre.friction, 4);
        Assert.Equal(0.1f + 0.1f, tyre.bounciness, 4);
    }

    [Fact]
    public void MutedGameMakesNoSound()
    {
        Start();
        Click("Mute");
        Assert.True(Game.muted);
        Click("Play");
        Click("Bug Car");
        Click("Play");
        Player.Contact(Find("Body"), Find("Ground"), true);
        Player.Contact(Find("Car"), Find("Coin1"), true);
        Player.Contact(Find("Car"), Find("FinishLine"), true);
        // The Body audio source plays while muted, but no "(sound)" line is written.
        Assert.True(Get<AudioSource>("Body").isPlaying);
        Assert.DoesNotContain("(sound)", output.ToString());
    }

    [Fact]
    public void MessageBoxShowsUnderCanvasAndCloses()
    {
        Start();
        Game.alertMessageBox("Hello");
        Player.Frame();
        Assert.Equal(new[] { "Hello" }, Alerts());
        Click("Close");
        Assert.Empty(Alerts());
    }

    [Fact]
    public void ButtonDriveClickedPrints()
    {
        Drive();
        Click("ButtonDrive");
        Assert.Contains("hell0", output.ToString());
    }
}
