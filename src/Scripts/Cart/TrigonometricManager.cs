/*
 * Builds lookup tables of shaped curves once and serves samples from them by curve number and
 * position. Start gives every slot of funcs accurancy samples and fills each slot whose index has
 * a case in the switch, sampling its formula at t = i1 / accurancy, then snaps near-zero values to
 * 0. GetSIN maps a 0..1 input to a clamped sample index. GetFloat and GetFloatWalking take a curve
 * and a raw sample index in a Vector2 and push the value to CartContainer with SendMessage.
 */
using UnityEngine;

public class TrigonometricManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake so other scripts can reach the manager; the tables are filled only in Start.
	/// </summary>
	public static TrigonometricManager instance;
	/// <summary>
	/// The slot index is the curve number used by callers and by the switch, so only cases below
	/// the array length ever run.
	/// </summary>
	public TrigonometricStruct[] funcs = new TrigonometricStruct[20];
	/// <summary>
	/// Samples per curve and the divisor turning a sample index into t; fractions are truncated
	/// when sizing the arrays.
	/// </summary>
	public float accurancy = 1000;
	
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < funcs.Length; i++)
		{
			// Replaces any serialized array, so slots with no case below keep all zeros.
			funcs[i].arr = new float[(int)accurancy];
			switch (i)
			{
				// Shifted sine: t = 0 gives 0, t = 0.5 gives 1, and t near 1 returns to 0.
				case 0:
					for (int i1 = 0; i1 < accurancy; i1++)
						funcs[i].arr[i1] = (Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f);
					
					break;
				// Cases 1 to 6 take the larger of the case 0 bell and (l - 1/sin(pi t)) / (l - 1),
				// which is 1 at t = 0.5 and flattens the top more as l grows; e.g. at sin 0.5, l =
				// 2 gives 0 but l = 14 gives about 0.92. At t = 0, 1/sin is infinite, so the bell
				// wins.
				case 1:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float l = 2;
					funcs[i].arr[i1] = Mathf.Max(Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f, (-1/Mathf.Sin(i1/accurancy*Mathf.PI) + l)/(l-1));
				}
				break;
				
				case 2:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float l = 7;
					funcs[i].arr[i1] = Mathf.Max(Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f, (-1/Mathf.Sin(i1/accurancy*Mathf.PI) + l)/(l-1));
				}
				break;
				
				case 3:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float l = 14;
					funcs[i].arr[i1] = Mathf.Max(Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f, (-1/Mathf.Sin(i1/accurancy*Mathf.PI) + l)/(l-1));
				}
				break;
				
				case 4:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float l = 30;
					funcs[i].arr[i1] = Mathf.Max(Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f, (-1/Mathf.Sin(i1/accurancy*Mathf.PI) + l)/(l-1));
				}
				break;
				
				case 5:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float l = 45;
					funcs[i].arr[i1] = Mathf.Max(Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f, (-1/Mathf.Sin(i1/accurancy*Mathf.PI) + l)/(l-1));
				}
				break;
				
				case 6:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float l = 60;
					funcs[i].arr[i1] = Mathf.Max(Mathf.Sin((i1/accurancy - 0.25f) * 2 * Mathf.PI)/2 + 0.5f, (-1/Mathf.Sin(i1/accurancy*Mathf.PI) + l)/(l-1));
				}
				break;
				
				// Half sine rising from 0 at t = 0 toward 1; case 11 is its mirror, falling from 1
				// toward 0.
				case 10:
					for (int i1 = 0; i1 < accurancy; i1++)
					{
						funcs[i].arr[i1] = (Mathf.Sin((i1/accurancy - 0.5f) * Mathf.PI)/2 + 0.5f);
					}
				break;
				
				case 11:
					for (int i1 = 0; i1 < accurancy; i1++)
					{
						funcs[i].arr[i1] = (Mathf.Sin((i1/accurancy + 0.5f) * Mathf.PI)/2 + 0.5f);
					}
				break;
				
				case 12:
					for (int i1 = 0; i1 < accurancy; i1++)
					{
						funcs[i].arr[i1] = Mathf.Min((Mathf.Pow(i1/accurancy + 1, (float)i1/accurancy) * 1.95f - 1.9f), Mathf.Sin((float)i1/accurancy*3.14f) + 0.31f);
					}
				break;
				
				// Walks i1 down from accurancy - 1 to 1 and writes arr[accurancy - i1], so with
				// 1000 samples indices 1..999 fill in rising order while index 0 stays 0.
				case 13:
                    for (int i1 = (int)accurancy - 1; i1 > 0; i1--)
                    {
                        funcs[i].arr[(int)accurancy-i1] = -2 * Mathf.Pow(i1 / accurancy, Mathf.Pow(i1 / accurancy, 0.5f)) + 1.96f;
                    }
   				break;
				
				// Cases 14 and 15 cap a power curve with -ln t + 0.7/t; at t = 0 that term is
				// infinite, so the sample is the power curve's 0.
				case 14:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Min((Mathf.Pow(e*1.3f, 0.7f)), (-Mathf.Log(e) + 0.7f / e));
				}
				break;
				
				case 15:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Min((Mathf.Pow(e*1.23f, 2.00f)), (-Mathf.Log(e) + 0.7f / e));
				}
				break;
				
				case 16:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Min((Mathf.Sin(1.5f * Mathf.PI + e * Mathf.PI) + 1), (Mathf.Sin(0.5f * Mathf.PI + e * Mathf.PI) + 1));
				}
				break;
				
				case 17:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Min((Mathf.Abs(1/Mathf.Cos(e*Mathf.PI))/5 - 0.2f), (Mathf.Abs(1/Mathf.Cos(-0.1f * Mathf.PI + e*Mathf.PI))/5 - 0.2f));
				}
				break;
				
				case 18:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Min((Mathf.Abs(1/Mathf.Cos(e*Mathf.PI))/30 - 0.03f), (Mathf.Abs(1/Mathf.Cos(0.05f - e*Mathf.PI))/30 - 0.04f));
				}
				break;
				
				// Triangle: 2t up to 1 at t = 0.5, then 2 - 2t back down.
				case 19:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Min((2 * e), (-2 * e + 2));
				}
				break;
				
				// Cases 20 to 29 take the smaller of (t + 0.5)^m and (t - 1.5)^m, which meet at 1
				// when t = 0.5; e.g. at t = 0 with m = 2 the value is 0.25, and a higher even m
				// pulls the ends closer to 0.
				case 20:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 2;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 21:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 4;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 22:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 6;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 23:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 8;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 24:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 10;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 25:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 12;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 26:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 14;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 27:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 16;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 28:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 18;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 29:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 20;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e + 0.5f, m), Mathf.Pow(e - 1.5f, m));
				}
				break;
				
				case 30:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Pow(e, 8);
				}
				break;
				
				case 31:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Pow(Mathf.Sin((e - 1 )*Mathf.PI/2), 5) + 1;
				}
				break;
				
				case 32:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Pow(Mathf.Sin(e*Mathf.PI/2), Mathf.Cos(e*Mathf.PI));
				}
				break;
				
				case 33:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Pow(e - 1, 5) + 1;
				}
				break;
				
				case 34:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					funcs[i].arr[i1] = Mathf.Pow(e, 0.1f);
				}
				break;
				
				case 35:
				for (int i1 = 0; i1 < accurancy; i1++)
				{
					float e = (float)i1 / accurancy;
					float m = 3;
					funcs[i].arr[i1] = Mathf.Min(Mathf.Pow(e * 2, m)/2, Mathf.Max(0.5f, Mathf.Pow((e - 1) * 2, m)/2 + 1));
				}
				break;
			}
			// Values within ±0.0001 become exactly 0, so curve ends compare equal to zero.
			for (int e = 0; e < accurancy; e++)
			{
				if (funcs[i].arr[e] < 0.0001 && funcs[i].arr[e] > -0.0001)
					funcs[i].arr[e] = 0;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// v2.x picks the curve and v2.y the sample index, clamped to 0..999; the value goes to every
	/// script on CartContainer that has a SetTrigon method.
	/// </summary>
	public void GetFloat(Vector2 v2)
	{
		GameObject.Find("CartContainer").SendMessage("SetTrigon", funcs[(int)v2.x].arr[(int)Mathf.Clamp(v2.y, 0, 999)]);
	}
	
	/// <summary>
	/// Same lookup with an unclamped sample index, sent as SetTrigonWalking.
	/// </summary>
	public void GetFloatWalking(Vector2 v2)
	{
		GameObject.Find("CartContainer").SendMessage("SetTrigonWalking", funcs[(int)v2.x].arr[(int)v2.y]);
	}
	
	public float GetSIN(float number, int curve)
	{
		// Truncates number * accurancy and clamps it into the table; e.g. 0.5 gives index 500, and
		// 1.2 gives 1200, clamped to 999 with 1000 samples.
		int index = (int)(number * accurancy);
		index = Mathf.Clamp(index, 0, (int)(accurancy - 1));
		return funcs[curve].arr[index];
	}

}

/// <summary>
/// Serializable so each curve slot shows and saves in the Inspector as part of funcs.
/// </summary>
[System.Serializable]
public class TrigonometricStruct
{
	public string name;
	
	public float[] arr = new float[1000];
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
	}
}
