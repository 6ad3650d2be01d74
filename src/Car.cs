/*
 * Serializable record of one car: its price, scene object, base mass, drive layout, the stock
 * parts it starts with, the parts currently fitted, and the upgrade catalog those fitted parts
 * come from.
 */
using UnityEngine;

[System.Serializable]
public class Car
{
    public string name;
    public int cost;
    public GameObject carGO;

    public float baseMass;

    public enum DriveTrain {RearWheel, FrontWheel, AllWheel};
    public DriveTrain driveTrain;

    /// <summary>
    /// Base and upgraded parts are held side by side, so the stock values stay available after
    /// other parts are chosen.
    /// </summary>
    public Engine baseEngine;
    public Suspension baseSuspension;
    public Tires baseTires;
    public WeightReduction baseWeightReduction;

    public Engine upgradedEngine;
    public Suspension upgradedSuspension;
    public Tires upgradedTires;
    public WeightReduction upgradedWeightReduction;

    public UpgradeDatabase upgradeDatabase;

    /// <summary>
    /// Stores every argument as given; the parts, carGO and upgradeDatabase are references, so cars
    /// built from the same values share those objects.
    /// </summary>
    public Car (string name, int cost, GameObject carGO, float baseMass, DriveTrain driveTrain, 
                Engine baseEngine, Suspension baseSuspension, Tires baseTires, WeightReduction baseWeightReduction, 
                Engine upgradedEngine, Suspension upgradedSuspension, Tires upgradedTires, WeightReduction upgradedWeightReduction,
                UpgradeDatabase upgradeDatabase) 
    {
        this.name = name;
        this.cost = cost;
        this.carGO = carGO;
        this.baseMass = baseMass;
        this.driveTrain = driveTrain;
        this.baseEngine = baseEngine;
        this.baseSuspension = baseSuspension;
        this.baseTires = baseTires;
        this.baseWeightReduction = baseWeightReduction;
        this.upgradedEngine = upgradedEngine;
        this.upgradedSuspension = upgradedSuspension;
        this.upgradedTires = upgradedTires;
        this.upgradedWeightReduction = upgradedWeightReduction;
        this.upgradeDatabase = upgradeDatabase;
    }
}
