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
		bool isIt = false;
		for(int i=0;i<excluded.Length;i++) {
			if(number == excluded[i]) {
				isIt = true;
				break;
			} else {
				isIt = false;
			}
		}
	
		if(isIt == false) {
			
			int[] returneqArray = new int[stunts.Length];
			for(int i=0;i<stunts.Length-1;i++) {
				returneqArray[i+1] = stunts[i];
			}
			returneqArray[0] = number;
			
			stunts = returneqArray;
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
