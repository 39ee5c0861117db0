/*
 * Serializable plain data: Vector2 slots, two integers and a float time.
 */
using UnityEngine;

[System.Serializable]
public class PuzzleItem 
{
	public Vector2[] slots;
	public int subtractMult;
	public int texNr;
	public float time;
}
