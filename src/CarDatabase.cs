/*
 * Asset holding a catalog of all cars and a separate list of owned cars, and building new Car
 * instances from catalog entries. Cars are looked up by name. Each duplicate copies the fields
 * into a new Car, but the parts, carGO and upgrade catalog remain shared references, so changing a
 * part's fields affects every car that holds it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Cars", order = 1)]
public class CarDatabase : ScriptableObject
{
    public List<Car> allCars = new List<Car>();
    public List<Car> ownedCars = new List<Car>();

    /// <summary>
    /// Copies the given car directly, without looking it up in allCars.
    /// </summary>
    public Car duplicateCar (Car _car) {
        return new Car(_car.name, 
                        _car.cost, 
                        _car.carGO, 
                        _car.baseMass, 
                        _car.driveTrain, 
                        _car.baseEngine, 
                        _car.baseSuspension, 
                        _car.baseTires, 
                        _car.baseWeightReduction, 
                        _car.upgradedEngine, 
                        _car.upgradedSuspension, 
                        _car.upgradedTires, 
                        _car.upgradedWeightReduction, 
                        _car.upgradeDatabase    );
    }

    /// <summary>
    /// The loop does not stop on a match, so when several cars share the name the last one wins; an
    /// unknown name returns null.
    /// </summary>
    public Car duplicateCar(string carName) {
        Car car = null;
        foreach(Car x in allCars) {
            if (x.name == carName) {
                car = x;
            }
        } 
        if (car != null) {
            return new Car(car.name, 
                        car.cost, 
                        car.carGO, 
                        car.baseMass, 
                        car.driveTrain, 
                        car.baseEngine, 
                        car.baseSuspension, 
                        car.baseTires, 
                        car.baseWeightReduction, 
                        car.upgradedEngine, 
                        car.upgradedSuspension, 
                        car.upgradedTires, 
                        car.upgradedWeightReduction, 
                        car.upgradeDatabase    );
        } else {
            return null;
        }
    }

    /// <summary>
    /// Same lookup, but the upgraded parts are picked by position from the car's upgradeDatabase:
    /// engineIndex 2 fits the third entry of engines, and an index outside a list fails with an
    /// exception instead of returning null.
    /// </summary>
    public Car duplicateCar(string carName, int engineIndex, int suspensionIndex, int tiresIndex, int weightReductionIndex) {
        Car car = null;
        foreach(Car x in allCars) {
            if (x.name == carName) {
                car = x;
            }
        } 
        if (car != null) {
            return new Car(car.name, 
                        car.cost, 
                        car.carGO, 
                        car.baseMass, 
                        car.driveTrain, 
                        car.baseEngine, 
                        car.baseSuspension, 
                        car.baseTires, 
                        car.baseWeightReduction, 
                        car.upgradeDatabase.engines[engineIndex], 
                        car.upgradeDatabase.suspensions[suspensionIndex], 
                        car.upgradeDatabase.tires[tiresIndex], 
                        car.upgradeDatabase.weightReduction[weightReductionIndex],
                        car.upgradeDatabase    );
        } else {
            return null;
        }
    }

    /// <summary>
    /// Returns the first owned car with that name, or null; unlike duplicateCar it hands back the
    /// stored object itself, so edits to it change the owned list's entry.
    /// </summary>
    public Car findOwnedCar(string name) {
        foreach(Car c in ownedCars) {
            if (c.name == name) {
                return c;
            }
        }
        return null;
    }
}
