/*
 * Converts grid slots into pixel positions and sizes scaled to the current screen.
 */
using UnityEngine;

public class ButtonOrder : MonoBehaviour
{
	public enum renderPlaneAlignment
	{
		left,
		center,
		right,
		streched,
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public int LazyGuiX(int size,float pos)
	{
		float x = GetX(size,pos,renderPlaneAlignment.streched);
		
		return (int)(x*(Screen.width));
	}
	
	public int LazyGuiY(int size,float pos)
	{
		float y = GetX(size,pos,renderPlaneAlignment.streched);

		return (int)(y*(Screen.height));
	}
	
	public int lazyGuiSizeX(int size)
	{
		
		return (int)(((Screen.width))*(1f/(size)));
	}
	
	public int lazyGuiSizeY(int size)
	{
		
		return (int)(((Screen.height))*(1f/(size)));
	}
	
	/// <summary>
	/// Only the streched alignment is computed, as pos cells of width 1/size; the other alignments
	/// return 0. LazyGuiY uses it too, so size 4 and pos 1 on a 600-high screen give 150.
	/// </summary>
	public float GetX(int size,float pos,renderPlaneAlignment r)
	{
		float xs=0f;
		if(r == renderPlaneAlignment.streched)
		{
			xs = (1f/size)*pos;
		}
		return xs;
	}
	
}
