/*
 * Drives in-game HUD signs. RedSignManager is the main animated sign slot and s2 is a second slot
 * that also shows combo text. SignTick methods load a texture or text and reset a slot's timer to
 * curveTime. OnGUI counts that timer down on Repaint and turns the elapsed fraction into curves
 * for vertical offset, scale and rotation, drawing each sign until the fraction reaches 1. OnGUI
 * also draws the selected settings slider and the active energy bar, and other methods toggle a
 * rocket button and set its fill.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RedSignManager
{
	/// <summary>
	/// This texture array is shared, because the s2 slot also draws from redSignManager.redSigns.
	/// </summary>
	public Texture2D[] redSigns;
	public int textureNumber;
	public float timer;

	public AnimationCurve curve;
	public AnimationCurve curveScale;
	public AnimationCurve curveAngle;
	public float curveTime;

	public Vector4 pos;

	/// <summary>
	/// This holds the slot's progress from 0 to 1, after it has been passed through the
	/// vertical-position curve.
	/// </summary>
	public float timerMutated; //additional
}

[Serializable]
public class PosCurves
{
	public AnimationCurve curveY;
	public AnimationCurve curveScale;
	public AnimationCurve curveAngle;
}

[Serializable]
public class AdjustScaleTimeOfNumber
{
	public AnimationCurve time;
	public AnimationCurve scale;
	public AnimationCurve speed;
	public float timee;
	public float scalee;
	public float speedd;
}

public class MenuItems : MonoBehaviour
{
	public int texturNumber;

	public ParticleSystem redStars;

	public Vector3 comboScale;
	public bool comboVisible;
	public TextMesh comboText;

	public SliderBar[] touchStickSlider;
	public int selectedSlider;
	/// <summary>
	/// Index 0 means no bar is shown, so energyBar[0] is never drawn. The same holds for
	/// selectedSlider and touchStickSlider[0].
	/// </summary>
	public int activeBar; //0-> none

	public EnergyBar[] energyBar;

	public RedSignManager redSignManager;
	public RedSignManager s2;

	public bool debug;

	public CartBehav cbeh;
	public bool criticalOn;

	public PosCurves pc;

	public LocalizationText loc;


	#region BOOST_ROCKET

	public GameObject rocketButtonWhole; // container
	public Image rocketFill;

	#endregion BOOST_ROCKET

	// Use this for initialization
	void Start()
	{
		SetRocketButtonState(false);

		// The combo text's original scale is stored so that OnGUI can multiply it by the scale
		// curve each frame.
		comboScale = comboText.transform.localScale;
		loc = GameObject.Find("LocalizationText").GetComponent<LocalizationText>();
		redStars.Stop();

		cbeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();

		for (int i = 0; i < touchStickSlider.Length; i++)
		{
		}

		// This needs at least two slider entries. It seeds slider 1 from the cart's saved joystick
		// size.
		touchStickSlider[1].returnValue = cbeh.config.touchJoystickSize;
	}

	// Update is called once per frame
	void Update()
	{
		// When debug is ticked, it fires one sample combo string and then clears itself.
		if (debug)
		{
			debug = false;

			SignTickString(56, 4);
		}

		if (comboVisible)
		{
			comboText.GetComponent<Renderer>().enabled = true;
		}
		else
		{
			comboText.GetComponent<Renderer>().enabled = false;
		}
	}

	//SIGNS
	public void SignTick(int signNumber)
	{
		// Signs 26, 22, 18 and 25 are protected. A new sign replaces them only after their timer
		// has run out.
		bool keepCurrentSign = false;
		if (texturNumber != 11)
		{
			if (texturNumber == 26 || texturNumber == 22 || texturNumber == 18 || texturNumber == 25)
			{
				keepCurrentSign = true;
			}
		}

		if (keepCurrentSign)
		{
			keepCurrentSign = redSignManager.timer > 0;
		}

		if (keepCurrentSign == false)
		{
			redSignManager.timer = redSignManager.curveTime;
			redSignManager.textureNumber = signNumber;
			// Sign 16 switches OnGUI to the critical-hit curves in pc.
			if (signNumber == 16)
			{
				criticalOn = true;
			}
			else
			{
				criticalOn = false;
			}
			texturNumber = signNumber;
		}
	}

	public void SignTick2(int numba)
	{
		s2.timer = s2.curveTime;
		s2.textureNumber = numba;
		// Hiding the combo text lets the s2 texture draw, because OnGUI draws s2 only while
		// comboVisible is false.
		comboVisible = false;
	}

	public void SignTickString(int numbaLoc)
	{
		// This shows the localized string. The s2 timer restarts so the combo text rescales from
		// the start of the curve.
		comboText.text = loc.loc[numbaLoc].a;
		s2.timer = s2.curveTime;
		comboVisible = true;
	}

	public void SignTickString(int numbaLoc, int combo)
	{
		comboText.text = loc.loc[numbaLoc].a + " " + combo;
		s2.timer = s2.curveTime;
		comboVisible = true;
	}

	public void SignTickString(string str)
	{
		comboText.text = str;
		s2.timer = s2.curveTime;
		comboVisible = true;
	}

	public void SignTickStringYellow(string str)
	{
		comboText.text = str;
		s2.timer = s2.curveTime;
		comboVisible = true;
	}

	private void OnGUI()
	{
		GUI.depth = 70;

		if (Event.current.type == EventType.Repaint)
		{
			// Timers are not clamped. After they pass zero, progress goes above 1 and drawing
			// stops.
			redSignManager.timer -= Time.deltaTime;
		}
		// For example, with curveTime 2 and timer 1.5, the result is 1 - 0.75 = 0.25.
		redSignManager.timerMutated = redSignManager.timer / redSignManager.curveTime;
		redSignManager.timerMutated = 1 - redSignManager.timerMutated; //0 to 1;

		if (Event.current.type == EventType.Repaint)
		{
			s2.timer -= Time.deltaTime;
		}
		s2.timerMutated = s2.timer / s2.curveTime;
		s2.timerMutated = 1 - s2.timerMutated; //0 to 1;

		// The s2 slot reuses the main slot's curves, but keeps its own position and timer.
		s2.timerMutated = redSignManager.curve.Evaluate(s2.timerMutated); //additional

		if (!criticalOn)
		{
			redSignManager.timerMutated = redSignManager.curve.Evaluate(redSignManager.timerMutated);
		}
		else
		{
			redSignManager.timerMutated = pc.curveY.Evaluate(redSignManager.timerMutated);
		}
		//add1
		if (selectedSlider > 0)
		{
			// underSliderPos holds the slider's position and size as fractions of the screen.
			touchStickSlider[selectedSlider].returnValue = GUI.HorizontalSlider(
			new Rect(touchStickSlider[selectedSlider].underSliderPos.x * Screen.width,
					 touchStickSlider[selectedSlider].underSliderPos.y * Screen.height,
					 touchStickSlider[selectedSlider].underSliderPos.z * Screen.width,
					 touchStickSlider[selectedSlider].underSliderPos.w * Screen.height),
					 touchStickSlider[selectedSlider].returnValue,
					 touchStickSlider[selectedSlider].minVal,
					 touchStickSlider[selectedSlider].maxVal,
					 touchStickSlider[selectedSlider].under,
					 touchStickSlider[selectedSlider].upper);
		}
		//add2 - bars
		if (activeBar > 0)
		{
			// For example, theValue 30 with maxVal 120 gives a fill ratio of 0.25, and the clamp
			// keeps overfull or negative bars inside the background.
			float useable = energyBar[activeBar].theValue / energyBar[activeBar].maxVal;
			useable = Mathf.Clamp(useable, 0, 1);
			// The background is drawn at full width, then the fill is drawn over it at the ratio
			// width.
			GUI.Box(new Rect(Screen.width * energyBar[activeBar].pos.x,
							 Screen.height * energyBar[activeBar].pos.y,
							 Screen.width * energyBar[activeBar].pos.z,
							 Screen.height * energyBar[activeBar].pos.w),
							 " ",
							energyBar[activeBar].under);

			GUI.Box(new Rect(Screen.width * energyBar[activeBar].pos.x,
							 Screen.height * energyBar[activeBar].pos.y,
							 Screen.width * energyBar[activeBar].pos.z * useable,
							 Screen.height * energyBar[activeBar].pos.w),
							 " ",
							 energyBar[activeBar].upper);
		}
		//add3 - crit hit

		PosCurves pce = new PosCurves();
		if (!criticalOn)
		{
			pce.curveY = redSignManager.curve;
			pce.curveScale = redSignManager.curveScale;
			pce.curveAngle = redSignManager.curveAngle;
		}
		else
		{
			pce.curveY = pc.curveY;
			pce.curveScale = pc.curveScale;
			pce.curveAngle = pc.curveAngle;
		}
		//end add begin default
		float signProgress = (redSignManager.curveTime - redSignManager.timer) / redSignManager.curveTime;
		// The sign's width is pos.x of the screen width times the scale curve. Its height is a
		// quarter of its width, and it is centered horizontally.
		float signWidth = redSignManager.pos.x * Screen.width * pce.curveScale.Evaluate(signProgress);

		float x = Screen.width / 2 - signWidth / 2;
		float signHeight = signWidth / 4;
		// When the curve value is 0, the sign sits a third of the screen above pos.y. When the
		// value is 1, it reaches pos.y.
		float y = Screen.height * redSignManager.pos.y - (1 - redSignManager.timerMutated) * Screen.height / 3 - signHeight / 2;
		//with animation end

		Matrix4x4 tempMat = GUI.matrix;
		// Rotation is applied through GUI.matrix around the sign's center, with the curve value
		// taken as turns, hence the factor of 360. The matrix is restored afterwards so later
		// drawing is not rotated.
		GUIUtility.RotateAroundPivot(pce.curveAngle.Evaluate(signProgress) * 360, new Vector2(x + signWidth / 2, y + signHeight / 2));
		if (signProgress < 1)
		{
			GUI.DrawTexture(new Rect(x, y, signWidth, signHeight), redSignManager.redSigns[redSignManager.textureNumber]);
		}
		GUI.matrix = tempMat;

		float sign2Progress = (s2.curveTime - s2.timer) / s2.curveTime;
		float sign2Width = s2.pos.x * Screen.width * redSignManager.curveScale.Evaluate(sign2Progress); //additional

		float x2 = Screen.width / 2 - sign2Width / 2;
		float sign2Height = sign2Width / 4;
		float y2 = Screen.height * s2.pos.y - (1 - s2.timerMutated) * Screen.height / 3 - sign2Height / 2;

		// Once the s2 time has run out, the combo text is flagged hidden, and Update then disables
		// its renderer.
		if (sign2Progress < 1 && !comboVisible)
		{
			GUI.DrawTexture(new Rect(x2, y2, sign2Width, sign2Height), redSignManager.redSigns[s2.textureNumber]);
		}
		else if (sign2Progress > 1 && comboVisible)
		{
			comboVisible = false;
		}

		// The combo text's size follows the same scale curve as the s2 sign.
		comboText.transform.localScale = comboScale * redSignManager.curveScale.Evaluate(sign2Progress);
	}

	#region ROCKET_BUTTON_METHODS

	public void SetRocketButtonState(bool active)
	{
		rocketButtonWhole.SetActive(active);
	}

	public void SetRocketFill(float value, float maxValue)
	{
		// fillAmount is the fraction value / maxValue, so a value equal to maxValue means full.
		rocketFill.fillAmount = value / maxValue;
	}

	#endregion ROCKET_BUTTON_METHODS
}
