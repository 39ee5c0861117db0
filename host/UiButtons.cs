using System;
using System.Collections.Generic;
using UnityEngine;

// The uGUI buttons that Unity's inspector would wire to the scripts' public methods. The scene registers
// each by name; `button NAME` presses one while the object that shows it is active.
public static class UiButtons
{
	static readonly List<(string name, GameObject shownBy, Action onClick, Func<bool> shown)> buttons = new List<(string, GameObject, Action, Func<bool>)>();

	public static void Clear() { buttons.Clear(); }
	public static void Register(string name, GameObject shownBy, Action onClick, Func<bool> shown = null) { buttons.Add((name, shownBy, onClick, shown)); }

	public static List<string> Showing()
	{
		var names = new List<string>();
		foreach (var b in buttons) if (b.shownBy != null && b.shownBy.activeInHierarchy && (b.shown == null || b.shown())) names.Add(b.name);
		return names;
	}

	public static bool Press(string name)
	{
		foreach (var b in buttons)
			if (b.name == name && b.shownBy != null && b.shownBy.activeInHierarchy && (b.shown == null || b.shown())) { b.onClick(); return true; }
		return false;
	}
}
