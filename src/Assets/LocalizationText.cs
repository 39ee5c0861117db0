/*
 * A component holding only an inspector-set array of Entry, each with one string a.
 */
using UnityEngine;
using System;

public class LocalizationText : MonoBehaviour
{
	[Serializable]
	public class Entry
	{
		public string a;
	}

	public Entry[] loc;
}
