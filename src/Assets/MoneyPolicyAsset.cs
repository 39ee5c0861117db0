using UnityEngine;

//The purpose of this asset is that the rules of cash earning could be easily and quickly adjusted by visual representation
[CreateAssetMenu(fileName="Money Policy Asset")]
public class MoneyPolicyAsset : ScriptableObject {

	public float offset = -0.1f;

	public float xPower = 0.33f;
	public float yPower = 0.20f;
	public float finessePower = 1f;
	public float flipsPower = 0.7f;
	public float powMultiply = 1f;
	public float variation = 0;
	public float hopPower = 0;

	public float penalty = 5f;
	public float multiplier = 1.7f;

	public float flipsTimesFinesseMultiplier = 0f;
	public float HopsTimesFinesseMultiplier = 0f;
	public float starFraction = 0f;
	public float starVariation = 0f;

	/// <summary>
	/// Example with the defaults, minimum 20, 100 m right, 50 m up, stunt score 10 and ad
	/// multiplier 1: 20 + 1.7*(33+10) = 93.1, plus 10 gives 103.1, kept as 103.
	/// </summary>
	public Vector4Long Tick(float metersRight, float metersUp, int stuntScore, int flips, int hops, bool alive, long cash, int stars, int coins, int minumumEarned){
		//cash earn rule
		float cashDifference = minumumEarned;


		cashDifference += multiplier*(metersRight*xPower+metersUp*yPower);

		cashDifference = Mathf.Pow (cashDifference, powMultiply); //power multiply is used to fix the fractio penalty, because of it awkward to estimate a full money bonus

		if (finessePower < 0) {
			finessePower = 0;
		}
		cashDifference += stuntScore * finessePower;

		if (cashDifference < minumumEarned) {
			cashDifference = minumumEarned;
		}

		cashDifference *= AdDisplayManager.instance.gameObject.GetComponent<AdWatcherMultiplier> ().GetAdWatchBasedCashMultiplier ();

		long finalCashDifference = (long)cashDifference;

		Save save = GameObject.Find ("Save").GetComponent<Save> ();
		// Experience gets the amount before the fail penalty.
		save.exp += finalCashDifference;

		//fail penalty
		if (alive == false) {
			// Integer division with penalty truncated to long, so 103 / 5 = 20. A penalty below 1
			// divides by zero.
			finalCashDifference = finalCashDifference / (long)penalty;
		}

		long totalCash = cash + finalCashDifference;

		return new Vector4Long {x = finalCashDifference, y = totalCash};
	}


}
