/*
 * A serializable name with a float value, both set by the constructor.
 */
using System;

[Serializable]
public class CartItemParam
{
	public string name;
	public float value;

	public CartItemParam(string name, float value)
	{
		this.name = name;
		this.value = value;
	}
}
