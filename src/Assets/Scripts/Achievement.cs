/*
 * A serializable pair of floats, score and maxScore, with no behaviour.
 */
using System;

[Serializable]
public class Achievement
{
	public float score;
	public float maxScore;
}
