/*
 * Runs one level. Start spawns the selected car's prefab at startPos and resets it. Each unpaused
 * frame adds to the timer and rounds the straight-line distance from startPos to a whole number.
 * When crashChecker is set, a coroutine ends the run if the car stays still. The crash path and
 * win both freeze time, pay coins through the game controller and show the same result panel,
 * differing only in title and reward.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ScenarioControl : MonoBehaviour
{
    private GameController gameControl;
    public TextMeshProUGUI _timeTxt;
    public TextMeshProUGUI _distanceTxt;

    private bool paused;
    private Car car;
    private GameObject carGO;
    public GameObject pauseBtn;
    public GameObject pauseCanvas;

    public int winCoins;
    public float time;
    public float distance;
    public bool crashChecker;
    public Vector3 startPos;
    public float rewardMultiplier;
    private int startCoins;
    public GameObject crashPanel;
    public TextMeshProUGUI resultCoinTxt;
    public TextMeshProUGUI resultDistanceTxt;
    public TextMeshProUGUI resultTimeTxt;
    public TextMeshProUGUI coinsCollectedTxt;
    public TextMeshProUGUI resultPanelTitleTxt;
    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
        // The coins at the start of the run let the result panel show the coins picked up as a
        // difference from this value.
        startCoins = gameControl.coins;
        car = gameControl.selectedCar;

        GameObject go = Instantiate(car.carGO, startPos, new Quaternion(0, 0, 0, 0));
        // The follow camera and DetectCar look the car up by the name Car, so this name must stay.
        go.name = "Car";
        // This is assigned right after Instantiate, before the new object's Start runs, so
        // ControlCar builds its stats from this car.
        go.GetComponent<ControlCar>().car = gameControl.selectedCar;
        carGO = go;
        paused = false;
        crashPanel.SetActive(false);
        resetCar();
        // Time is set back to normal speed because pause, crash and win all leave it at 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (!paused)
        {
            time += Time.deltaTime;
            // distance is a float holding a rounded value. For example, a car at (12.6, 3, 0) with
            // startPos at the origin is 12.95 away, which is stored as 13.
            distance = Mathf.RoundToInt(Vector3.Distance(carGO.transform.position, startPos));

            if (crashChecker)
            {
                // This starts every unpaused frame while crashChecker is true. Each coroutine
                // makes its own check, so several can be waiting at once.
                StartCoroutine(crash());
            }
        }
        // The r key resets the car even while paused. The timer and distance keep their values.
        if (Input.GetKeyDown("r"))
        {
            resetCar();
        }
        updateUI();
        
    }
    private void updateUI()
    {
        _timeTxt.text = "Time: " + time.ToString("F2") + "s";
        _distanceTxt.text = "Distance: " + distance + "m";
    }

    /// <summary>
    /// Both velocities are cleared along with position and rotation, so the car does not keep its
    /// momentum.
    /// </summary>
    public void resetCar()
    {
        carGO.transform.position = startPos;
        carGO.transform.eulerAngles = Vector3.zero;
        carGO.GetComponent<Rigidbody2D>().angularVelocity = 0f;
        carGO.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    public void pauseGame()
    {


        paused = true;
        pauseCanvas.SetActive(true);
        Time.timeScale = 0f;
    }

    public void unpauseGame()
    {
        pauseCanvas.SetActive(false);
        paused = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// The car must have exactly zero velocity now and again one second later. WaitForSeconds uses
    /// scaled time, so at time scale 0 the wait does not finish.
    /// </summary>
    IEnumerator crash()
    {
        if(carGO.GetComponent<Rigidbody2D>().velocity == Vector2.zero)
        {
            
            yield return new WaitForSeconds(1f);
            if(carGO.GetComponent<Rigidbody2D>().velocity == Vector2.zero)
            {
                
                    Time.timeScale = 0;
                    paused = true;
                    // This is computed before the reward is added, so it counts only coins picked
                    // up during the run.
                    coinsCollectedTxt.text = "" + (gameControl.coins - startCoins);
                    // The reward is calculated twice from the same distance, so the shown amount
                    // matches the amount paid.
                    gameControl.addCoins(calculateReward(distance));
                    resultPanelTitleTxt.text = "Hard Luck!";
                    resultCoinTxt.text = "" + calculateReward(distance);
                    resultDistanceTxt.text = "Distance Travelled: " + distance + "m";
                    resultTimeTxt.text = "Time Elapsed: " + time.ToString("F2") + "s";
                    pauseBtn.SetActive(false);
                    crashPanel.SetActive(true);
                
            }
        }
    }

    /// <summary>
    /// A win pays the fixed winCoins amount, whatever the distance.
    /// </summary>
    public void win()
    {
        Time.timeScale = 0f;
        paused = true;
        coinsCollectedTxt.text = "" + (gameControl.coins - startCoins);
        gameControl.addCoins(winCoins);
        resultPanelTitleTxt.text = "Congradulations!";
        resultCoinTxt.text = "" + winCoins;
        resultDistanceTxt.text = "Distance Travelled: " + distance + "m";
        resultTimeTxt.text = "Time Elapsed: " + time.ToString("F2") + "s";
        pauseBtn.SetActive(false);
        crashPanel.SetActive(true);
    }

    /// <summary>
    /// For example, distance 13 with a multiplier of 2.5 gives 32.5. RoundToInt rounds halves to
    /// even, so the result is 32.
    /// </summary>
    int calculateReward(float distance)
    {
        return Mathf.RoundToInt(distance * rewardMultiplier);
    }
}
