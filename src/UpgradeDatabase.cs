/*
 * Holds the upgrade options for one car as an asset created from the editor menu, in four lists by
 * category. Each duplicateUpgrade overload builds a new object from the fields of the one it is
 * given. Callers therefore get an instance apart from the asset's list entry, and assigning it to
 * a car leaves the asset unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Upgrades", order = 1)]
public class UpgradeDatabase : ScriptableObject
{
	public string carName;

	public Engine duplicateUpgrade(Engine engine) {
		return new Engine(engine.name, engine.index, engine.mass, engine.cost, engine.speedChange, engine.maxSpeedChange);
	}

	public Suspension duplicateUpgrade(Suspension suspension)
	{
		return new Suspension(suspension.name, suspension.index, suspension.mass, suspension.cost, suspension.dampRate, suspension.frequency);
	}

	public Tires duplicateUpgrade(Tires tires)
	{
		return new Tires(tires.name, tires.index, tires.mass, tires.cost, tires.friction, tires.bounce);
	}

	public WeightReduction duplicateUpgrade(WeightReduction weightReduction)
	{
		return new WeightReduction(weightReduction.name, weightReduction.index, weightReduction.mass, weightReduction.cost, weightReduction.rotateSpeedChange);
	}

	/// <summary>
	/// The shop shows entries 0 to 2 of each list, so each needs at least three.
	/// </summary>
	public List<Engine> engines = new List<Engine>();
    public List<Suspension> suspensions = new List<Suspension>();
    public List<Tires> tires = new List<Tires>();
    public List<WeightReduction> weightReduction = new List<WeightReduction>();
}
