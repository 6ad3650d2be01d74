/*
 * An upgrade part that adds two speed adjustments, speedChange and maxSpeedChange, to the name,
 * index, mass and cost it takes from Upgrade.
 */
using UnityEngine;


[System.Serializable]
public class Engine : Upgrade
{
    public float speedChange;
    public float maxSpeedChange;

    public Engine(string name, int index, float mass, int cost, float speedChange, float maxSpeedChange)
    {
        this.name = name;
        this.index = index;
        this.mass = mass;
        this.cost = cost;
        this.speedChange = speedChange;
        this.maxSpeedChange = maxSpeedChange;
    }
}
