/*
 * Keeps the game-wide state: coins, the owned-car list in the car database, the selected car and
 * the mute flag. Start loads the save file and grants the Bug Car if it is not owned. Each scene
 * load finds the coin label again and, in scene 3, wires the car-selection buttons. addCoins
 * writes the whole save at once. The save holds one line of coins followed by one line per owned
 * car, with that car's four upgrade indexes packed after a comma. Update copies the coin count
 * into the label every frame.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

/**
 *  Class to control the majority of the game. Including: saving, loading, selecting car, messageboxes etc etc
 */
public class GameController : MonoBehaviour
{
    public TextMeshProUGUI coinTxt;
    public CarDatabase carData;
    public int selectedCarIndex;
    public Car selectedCar;
    public int coins;
    public bool ingame;
    public GameObject messagePanel;
    public bool muted;

    // Start is called before the first frame update
    void Start()
    {
        coinTxt = GameObject.Find("CoinsTxt").GetComponent<TextMeshProUGUI>();
        loadGame();
        if (carData.findOwnedCar("Bug Car") == null)
        {
            carData.ownedCars.Add(carData.duplicateCar("Bug Car"));
            saveGame();
        }
    }

    /// <summary>
    /// ingame is true only in scene 1. Every loaded scene needs an object named CoinsTxt with a
    /// text component, because Update writes to it each frame.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        ingame = false;
        coinTxt = GameObject.Find("CoinsTxt").GetComponent<TextMeshProUGUI>();
        if (level == 1)
        {
            ingame = true;
            return;
        }
        if(level == 3)
        {
            createSelectCarButtons();   
        }
    }

    // Update is called once per frame
    void Update()
    {
        updateUI();
    }

    public void addCoins(int amount)
    {
        coins += amount;
        saveGame();
    }

    private void updateUI()
    {
        coinTxt.text = "" + coins;
    }

    /// <summary>
    /// An unknown or unowned name clears the selection to null rather than keeping the previous
    /// car.
    /// </summary>
    public void selectCar(string name)
    {
        Car car = carData.findOwnedCar(name);
        if(car != null)
        {
            selectedCar = car;
            return;
        }
        selectedCar = null;
    }


    /// <summary>
    /// Buttons are found by car name, so every car in allCars needs a scene object of that name
    /// with a Button. Listeners are removed first so repeated calls do not stack handlers. Unowned
    /// cars get a notice handler and are then hidden.
    /// </summary>
    public void createSelectCarButtons()
    {

        List<Car> cars = new List<Car>();
        foreach(Car car in carData.allCars)
        {
            if(carData.findOwnedCar(car.name) == null)
            {
                cars.Add(car);
            } else
            {
                GameObject go = GameObject.Find(car.name);
                go.GetComponent<Button>().onClick.RemoveAllListeners();
                go.GetComponent<Button>().onClick.AddListener(() => selectCar(car.name));
            }
        }
        foreach (Car car in cars)
        {
            GameObject go = GameObject.Find(car.name);
            go.GetComponent<Button>().onClick.RemoveAllListeners();
            go.GetComponent<Button>().onClick.AddListener(() => alertMessageBox("Sorry, you don't own this car."));
            go.SetActive(false);
        }
    }

    public void dontOwnCarNotification()
    {
        print("You dont own this car");
    }

    public void saveGame()
    {
        var location = Path.Combine(Application.persistentDataPath, "save.txt");
        StreamWriter save;
        // A missing file is created in both branches, and an existing one is overwritten, so each
        // save replaces the whole file.
        if (!File.Exists(location))
        {
            save = new StreamWriter(location, true);
        }
        else
        {
            save = new StreamWriter(location);
        }
        save.WriteLine("" + coins);
        foreach(Car car in carData.ownedCars)
        {
            // For example, a car named Mini Car with upgrade indexes 1, 0, 2, 0 writes "Mini
            // Car,1020". loadGame reads each index back as one character, so the format holds only
            // indexes 0 to 9.
            save.WriteLine(car.name + "," + car.upgradedEngine.index + car.upgradedSuspension.index + car.upgradedTires.index + car.upgradedWeightReduction.index);
        }
        save.Close();
    }
    public void loadGame()
    {
        var location = Path.Combine(Application.persistentDataPath, "save.txt");
        if (File.Exists(location))
        {
            StreamReader load = new StreamReader(location);

            // Loading replaces the owned list, and only the first three car lines after the coin
            // line are read.
            carData.ownedCars = new List<Car>();
            coins = int.Parse(load.ReadLine());
            for(int i = 0; i < 3; i++)
            {
                string line = load.ReadLine();
                if(line != null)
                {
                    int index = line.IndexOf(",");
                    string name = line.Substring(0, index);
                    if (name != null)
                    {
                        // The four characters after the comma are each parsed as a single digit
                        // and passed in the order saveGame wrote them. For example, "Mini
                        // Car,1020" passes 1, 0, 2, 0.
                        carData.ownedCars.Add(carData.duplicateCar(name, int.Parse(line[index + 1].ToString()), int.Parse(line[index + 2].ToString()), int.Parse(line[index + 3].ToString()), int.Parse(line[index + 4].ToString())));
                    }
                }   
            }
            load.Close();
            return;
        }
        print("no save file");
    }

    /// <summary>
    /// Saving first keeps the current coins and cars before the application exits.
    /// </summary>
    public void QuitGame()
    {
        saveGame();
        Application.Quit();
    }

    /// <summary>
    /// Sets coins to 2000 and empties the owned list. The Bug Car is not added back here.
    /// </summary>
    public void resetSave()
    {
        coins = 2000;
        carData.ownedCars.Clear();
        saveGame();
    }
    /// <summary>
    /// Needs a scene object named Canvas. The message text goes into the first child of the new
    /// panel.
    /// </summary>
    public void alertMessageBox(string text)
    {

        GameObject go = Instantiate(messagePanel, GameObject.Find("Canvas").transform);
        go.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = text;
        go.SetActive(true);
    }
}
