/*
 * A serializable pair of floats, score and score2, with no behaviour.
 */
using System;

[Serializable]
public class NamedValue
{
	public float score;
	public float score2;
}
