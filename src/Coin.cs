/*
 * Carries the amount a coin adds to the player's coin total.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public int coinValue;
}
