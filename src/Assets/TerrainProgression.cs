/*
 * Shows and hides terrain chunks according to how far the player has travelled. Start turns each
 * group's swapChunkIndex into running totals of scaled lengths. SetChunkwisePositionOfPlayer
 * converts a z position into chunk counts at three scales. When the first count changes, Update
 * toggles the first group at the unitOfMeasure scale and the second at the 180-unit scale. Each
 * slot holds two chunks, tested with and without a two-chunk look-ahead.
 */
using UnityEngine;

public class TerrainProgression : MonoBehaviour {
	public IndexedChunks first;
	public IndexedChunks second;
	public IndexedChunks third;
	
	public int swapChunkIndexMultiplier = 2;
		public string s = "---------------";
	public float unitOfMeasure = 80f;
	
	public float playerPosZChunkwise;
	public float playerPosZChunkwise2;
	public float playerPosZChunkwise3;
	public float playerPosZChunkwiseOLD;
	
	CoinManager cMan;
	public bool tick;
	CartBehav cBeh;
	
	void Start () {
			
		cBeh = GameObject.Find ("CartContainer").GetComponent<CartBehav>();

		// For example, [3,2,4] with multiplier 2 becomes [6,4,8] and then [6,10,18]. Slot 0 then
		// covers counts below 10, slot 1 covers 10 to 17, and the last slot starts at 18.
		// swapChunkIndex must be at least as long as chunkC.
		for(int i=0;i<first.chunkC.Length;i++) {
			first.swapChunkIndex[i] *= swapChunkIndexMultiplier;
			if(i>0) {
				first.swapChunkIndex[i] += first.swapChunkIndex[i-1];
			}
		}
		
		for(int i=0;i<second.chunkC.Length;i++) {
			second.swapChunkIndex[i] *= swapChunkIndexMultiplier;
			if(i>0) {
				second.swapChunkIndex[i] += second.swapChunkIndex[i-1];
			}
		}
		
		for(int i=0;i<third.chunkC.Length;i++) {
			third.swapChunkIndex[i] *= swapChunkIndexMultiplier;
			if(i>0) {
				third.swapChunkIndex[i] += third.swapChunkIndex[i-1];
			}
		}
	}
	
	/// <summary>
	/// A visible slot's chunk is shown and the previous slot's chunkC1 is hidden; a chunk that is
	/// not visible is hidden.
	/// </summary>
	private void IndexedChunckAction(ref IndexedChunks x,int chunkPlayer) {
		for(int i=0;i<x.chunkC.Length;i++) {
			bool chunkVisibility = TestChunkForVisibility(x,chunkPlayer,x.chunkC[i].chunkC1,i,true);
			bool chunkVisibility2 = TestChunkForVisibility(x,chunkPlayer,x.chunkC[i].chunkC2,i,false);
			if(chunkVisibility == true) {
				Show(x.chunkC[i].chunkC1.chunk);
				if(i>0) {
					Hide (x.chunkC[i-1].chunkC1.chunk);
				}
			}
			else {
				Hide(x.chunkC[i].chunkC1.chunk);
			}
			if(chunkVisibility2 == true) {
				Show (x.chunkC[i].chunkC2.chunk);
				if(i>0) {
					Hide (x.chunkC[i-1].chunkC1.chunk);
				}
				
			}
			else {
				Hide(x.chunkC[i].chunkC2.chunk);
			}
		}
	}
	
	
	public void Update() {
		// Only the first count is compared, so the second group refreshes only when the first
		// count changes.
		if(playerPosZChunkwiseOLD != playerPosZChunkwise) {
			playerPosZChunkwiseOLD = playerPosZChunkwise;
			
			IndexedChunckAction(ref first,(int) playerPosZChunkwise);
			IndexedChunckAction(ref second,(int) playerPosZChunkwise2);
			
		}
		
	}
	
	[System.Serializable] public class IndexedChunks {
			public int[] swapChunkIndex;
			public SwapChunkContainer[] chunkC;
	}
	
	/// <summary>
	/// The look-ahead adds 2 to the count for the lower bound only, and middle slots use the plain
	/// count for the upper bound. With a range of 10 to 17, chunkC1 shows from 8 to 17 and chunkC2
	/// from 10 to 17. On the first slot the look-ahead makes chunkC1 disappear two counts earlier.
	/// </summary>
	public bool TestChunkForVisibility(IndexedChunks x, int playerChunk, SwapChunk c, int number,bool lookAhead) {
			if(number==0) {
				if(playerChunk + ((lookAhead==true) ? 2 : 0) < x.swapChunkIndex[number+1]) {
					return true;
				}
				else {
					return false;
				}
			} 
			if(number==x.chunkC.Length-1) {
				if(playerChunk + ((lookAhead==true) ? 2 : 0) >= x.swapChunkIndex[number]) {
					return true;
					
				}
				else {
					return false;
				}
			}
			if(playerChunk < x.swapChunkIndex[number+1]) {
				if(playerChunk + ((lookAhead==true) ? 2 : 0) >= x.swapChunkIndex[number]) {
					return true;
				}
			}
			return false;
	}
	
	public void SetChunkwisePositionOfPlayer(float posZ) {
		// Forward is negative z, and the cast truncates. A posZ of -400 with unit 80 gives 5, then
		// 2, plus the cart's rampStartChunk.
		playerPosZChunkwise = -(int)(posZ/unitOfMeasure);
		playerPosZChunkwise -= 3f;
		playerPosZChunkwise += cBeh.mainCartElement.rampStartChunk;
		
		playerPosZChunkwise2 = -(int)(posZ/180f);
		playerPosZChunkwise3 = -(int)(posZ/1200f);
	}
	
	/// <summary>
	/// Only renderers and colliders are switched off, so the object stays active and its other
	/// components keep running.
	/// </summary>
	public void Hide(GameObject g) {
		Renderer[] rs = g.GetComponentsInChildren<Renderer>();
		if(rs != null) {
			foreach (Renderer r in rs) {
				r.enabled = false;
			}
		}
		Collider[] cs = g.GetComponentsInChildren<Collider>();
		if(cs != null) {
			foreach (Collider c in cs) {
				c.enabled = false;
			}
		}
	}
	
	public void Show(GameObject g) {
		Renderer[] rs = g.GetComponentsInChildren<Renderer>();
		if(rs != null) {
			foreach (Renderer r in rs) {
				r.enabled = true;
			}
		}
		Collider[] cs = g.GetComponentsInChildren<Collider>();
		if(cs != null) {
			foreach (Collider c in cs) {
				c.enabled = true;
			}
		}
	}
}

[System.Serializable]
public class SwapChunkContainer {
	public SwapChunk chunkC1;
	public SwapChunk chunkC2;
}

[System.Serializable]
public class SwapChunk {
	public GameObject chunk;
}
