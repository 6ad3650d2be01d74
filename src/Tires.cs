/*
 * An upgrade part adding friction and bounce values to the name, index, mass and cost inherited
 * from Upgrade.
 */
using UnityEngine;

[System.Serializable]
public class Tires : Upgrade
{
    public float friction;
    public float bounce;

    public Tires(string name, int index, float mass, int cost, float friction, float bounce)
    {
        this.name = name;
        this.index = index;
        this.mass = mass;
        this.cost = cost;
        this.friction = friction;
        this.bounce = bounce;
    }
}
