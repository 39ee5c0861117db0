/*
 * Serializable per-part integer levels; UpdateCPoints fills boots, wheels, cart and rocket.
 */
using UnityEngine;

[System.Serializable]
public class CartElementsPoints
{
    public int boots;
    public int wheels;
    public int cart;
    public int rocket;
    public int fuel;
    public int wings;
    public int ramps;
    public int stunts;
}
