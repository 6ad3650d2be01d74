/*
 * An upgrade part whose only extra value is rotateSpeedChange, set together with the inherited
 * name, index, mass and cost.
 */
using UnityEngine;

[System.Serializable]
public class WeightReduction : Upgrade
{
    public float rotateSpeedChange;
    public WeightReduction(string name, int index, float mass, int cost, float rotateSpeedChange)
    {
        this.name = name;
        this.index = index;
        this.mass = mass;
        this.cost = cost;
        this.rotateSpeedChange = rotateSpeedChange;
    }
}
