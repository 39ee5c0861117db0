/*
 * Animates a sign drawn through a GUITexture and places an invisible menu hotspot at the top-right
 * corner. Fade and FadeIn start a cubic shrink or grow lasting about 0.9 seconds. After that,
 * OnGUI wobbles the sign's size with a sine wave. While invis is false, each OnGUI pass works out
 * a size offset and rebuilds git.pixelInset around the sign's center.
 */
using UnityEngine;

public class GuiSign : MonoBehaviour
{
	public GUIStyle emptyGuiStyle;

	public GUITexture git;
	public GUITexture quitButton;
	public Texture2D[] menuButtons;
	public Vector2 additionalSquash;
	public Vector2 quitButtonSize;

	public Vector4 signPositionScale;

	public Vector2 guiVector;

	public float timer = -2;
	public float timer2;
	public float timer3;
	public float timer3mutated;
	public Rect thisInitial;

	public bool fade;
	public bool invis;
	public bool fadeIn;

	public Texture signGo;
	public Texture signHopIn;

	public Texture[] texturesGUI;

	public bool wobble = true;

	public bool changeTexture = true;

	// Use this for initialization
	void Start()
	{
		// The quit button is a square whose side is quitButtonSize.x times the screen width, so
		// its height also follows the width. It is inset so that it ends at the screen's width and
		// height.
		quitButton.pixelInset = new Rect(Screen.width - quitButtonSize.x * Screen.width, Screen.height - quitButtonSize.x * Screen.width,
		quitButtonSize.x * Screen.width,
		quitButtonSize.x * Screen.width);
		// This width is the initial size, used as the full range of the fade offsets.
		thisInitial = git.pixelInset;
		FadeIn();
		fadeIn = true;
	}

	// Update is called once per frame
	void Update()
	{
	}

	void OnGUI()
	{
		if (!invis)
		{
			// Time is added only on Repaint, so the other GUI events in the same frame don't
			// advance the animation again.
			if (fade && timer3 < 1 && Event.current.type == EventType.Repaint)
			{
				timer3 = (timer3 + 1 * Time.deltaTime);
				// The cube makes the shrink start slowly. For example, with width 200 and timer3
				// 0.5, the offset is 25, so the sign is 25 pixels narrower.
				timer3mutated = timer3 * timer3 * timer3 * thisInitial.width;
			}

			if (fadeIn && timer3 < 1 && Event.current.type == EventType.Repaint)
			{
				timer3 = (timer3 + 1 * Time.deltaTime);
				// This is the reverse of the fade. It starts at the full width (the sign
				// collapsed) and falls toward 0 as timer3 approaches 1.
				timer3mutated = -(timer3 * timer3 * timer3 * thisInitial.width - thisInitial.width);
			}

			if (!fadeIn && !fade)
			{
				if (wobble && Event.current.type == EventType.Repaint)
				{
					// The size swings by ±20 pixels, at about 4 radians per second.
					timer2 += (4) * Time.deltaTime;
					timer = (20 * Mathf.Sin(timer2));
				}
			}

			// A positive offset enlarges the sign and a negative one shrinks it.
			float sizeOffset = (timer - timer3mutated);

			if (timer3 > 0.9f && fade == true)
			{
				// The fade stops at 0.9 rather than 1, and the sign then switches to texture 9.
				git.texture = texturesGUI[9];
				fade = false;
				timer3 = 0; timer3mutated = 0;
			}

			if (timer3 > 0.9f && fadeIn == true)
			{
				fadeIn = false;
				timer3 = 0; timer3mutated = 0;
			}

			// Shifting left by half the offset, and down by an eighth while the height grows by a
			// quarter, keeps the sign centered.
			git.pixelInset = new Rect(-(sizeOffset / 2) + (Screen.width * signPositionScale.x), -(sizeOffset / 8) + (Screen.height * signPositionScale.y),
			Screen.width * signPositionScale.z + sizeOffset,
			Screen.width * signPositionScale.w + sizeOffset / 4);
		}

		if (changeTexture == false)
		{
			changeTexture = true;
		}
		// With an empty style, the button is an invisible hit area in top-left GUI coordinates.
		if (GUI.Button(new Rect(Screen.width - quitButtonSize.x * Screen.width * additionalSquash.x, 0, quitButtonSize.x * Screen.width * additionalSquash.x, quitButtonSize.y * Screen.height * additionalSquash.y), " ", emptyGuiStyle))
		{
			GameObject.Find("CartContainer").SendMessage("MenuClick");
		}
	}

	public void Fade()
	{
		fade = true;
		timer3 = 0; timer3mutated = 0;

		fadeIn = false;
	}

	public void FadeIn()
	{
		fadeIn = true;
		timer3 = -0;
		timer3mutated = 0.01f;
		fade = false;
		timer = 0.01f;
		timer2 = 0.01f;
		wobble = true;

		changeTexture = false;
	}

	public void RendererEnabled(bool visible)
	{
		git.enabled = visible;
	}

	public void SetTexture(int nr)
	{
		// 666 is treated as an alias for texture 0.
		if (nr == 666)
		{
			nr = 0;
		}
		// A zero inset hides the sign until the next OnGUI rebuilds it, unless invis is set.
		git.pixelInset = new Rect(0, 0, 0, 0);
		git.texture = texturesGUI[nr];
	}

	public void SetPlaceForSign()
	{
	}

	public void SetMenuButton(int number)
	{
		// Any number other than 1, 2 or 3 shows the button with its current texture.
		quitButton.enabled = true;
		if (number == 1)
		{
			quitButton.texture = menuButtons[0];
		}
		if (number == 2)
		{
			quitButton.texture = menuButtons[1];
		}
		if (number == 3)
		{
			quitButton.enabled = false;
		}
	}
}
