/*
 * An upgrade part carrying a damping rate and a frequency alongside the name, index, mass and cost
 * it takes from Upgrade.
 */
using UnityEngine;

[System.Serializable]
public class Suspension : Upgrade
{   
    public float dampRate;
    public float frequency;

    public Suspension(string name, int index, float mass, int cost, float dampRate, float frequency)
    {
        this.name = name;
        this.index = index;
        this.mass = mass;
        this.cost = cost;
        this.dampRate = dampRate;
        this.frequency = frequency;
    }
}
