/*
 * Remembers the most recent stunt numbers in a fixed-length array, newest at index 0. Numbers in
 * excluded are never recorded. Awake must run first so that stunts has length amount.
 */
using UnityEngine;

[System.Serializable]
public class StuntMemory {
	public int amount;
	public int[] stunts;
	public int[] excluded;
	
	public void Awake () {
		stunts = new int[amount];
	}
	
	public void UpdateStunts(int number) {
		bool isExcluded = false;
		for(int i=0;i<excluded.Length;i++) {
			if(number == excluded[i]) {
				isExcluded = true;
				break;
			} else {
				isExcluded = false;
			}
		}
	
		if(isExcluded == false) {
			
			// Shifts every entry right by one and drops the oldest, keeping the length. For
			// example, [7,3,5] with 9 becomes [9,7,3].
			int[] shifted = new int[stunts.Length];
			for(int i=0;i<stunts.Length-1;i++) {
				shifted[i+1] = stunts[i];
			}
			shifted[0] = number;
			
			stunts = shifted;
		}
		
	}
	
	public bool StuntsContain(int number) {
		for(int i=0;i<stunts.Length;i++) {
			if(stunts[i] == number) {
				return true;
			}
		}
		return false;
	}
}
