/*
 * Holds one static int shared by all code, starting at 1.
 */
using UnityEngine;

public static class GlobalVariables {
	public static int FlipReminderHp = 1;
}
