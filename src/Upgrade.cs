/*
 * Common fields that every part type fills in: name, index, mass and cost.
 */
using UnityEngine;

[System.Serializable]
public class Upgrade
{
    public string name;
    public int index;
    public float mass;
    public int cost;
}
