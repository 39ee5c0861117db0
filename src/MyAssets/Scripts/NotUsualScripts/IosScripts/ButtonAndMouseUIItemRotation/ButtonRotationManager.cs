using UnityEngine;
using UnityEngine.UI;
#if UNITY_IOS
using UnityEngine.SocialPlatforms;

using GameKit;
using UnityEngine.SocialPlatforms.GameCenter;

#endif
using System;

using System.Security.Cryptography;

using Newtonsoft.Json;

using Random = UnityEngine.Random;

public class ButtonRotationManager : MonoBehaviour
{
	public static ButtonRotationManager instance;
	public bool 	buttonControlsShow;
	public bool 	buttonControlsHide;

	public bool		clikedLeft;
	public bool		clikedRight;
	
	public bool		buttonsAllowedToShow;
	public bool		buttonsNotBlockedByMenu;
	public bool		buttonsNotBlockedByTutorial;
	
	public bool		finalShowstate;
	public bool		finalOldShowstate;
	
	public float	finalForce;
	public float	acceleration;
	public float	deceleration;
	
	public Animator[] buttonControlsAnimators;
	
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
	}
	public void LeftPressed()
	{
		clikedLeft = true;
	}
	public void LeftUnPressed()
	{
		clikedLeft = false;
	}
	public void RightPressed()
	{
		clikedRight = true;
	}
	public void RightUnPressed()
	{
		clikedRight = false;
	}
	
	void Update ()
	{	
		DecideIfWeHaveTheConditionsToShowButtons();
		DecideOnShowingOrHidingUIRotationButtons();
		DebugShowHideButtons();
	}
	void FixedUpdate()
	{
		SetFloatTorque();
	}
	
	public void DecideIfWeHaveTheConditionsToShowButtons()
	{
		if(GameManager.instance.cartBehav.gameMenu.showSignsInMenu)
		{
			buttonsNotBlockedByMenu = false;
		}
		else
		{
			buttonsNotBlockedByMenu = true;
		}
		
		if(GameManager.instance.cartBehav.jumpStage == 5)
		{
			buttonsAllowedToShow = true;
		}
		else
		{
			buttonsAllowedToShow = false;
		}
		
		if(GameManager.instance.cartBehav.localSave.achievements[38].score > 0)
		{
			buttonsNotBlockedByTutorial = true;
		}
		else
		{
			buttonsNotBlockedByTutorial = false;
		}
	}
	public void DebugShowHideButtons()
	{
		if(buttonControlsShow)
		{
			buttonControlsShow = false;
			PharseAnimators(true);
		}
		if(buttonControlsHide)
		{
			buttonControlsHide = false;
			PharseAnimators(false);
		}
	}
	public void DecideOnShowingOrHidingUIRotationButtons()
	{
		if(buttonsAllowedToShow && buttonsNotBlockedByMenu && buttonsNotBlockedByTutorial)
		{
			finalShowstate = true;
		}
		else
		{
			finalShowstate = false;
		}
		
		if(finalShowstate && !finalOldShowstate)
		{
			buttonControlsShow = true;
		}
		if(!finalShowstate && finalOldShowstate)
		{
			buttonControlsHide = true;
		}
		finalOldShowstate = finalShowstate;
	}
	public void PharseAnimators(bool setBool)
	{
		for(int i = 0; i < buttonControlsAnimators.Length; i++)
		{
			if(setBool)
			{
				buttonControlsAnimators[i].GetComponent<Animator>().SetTrigger("show");
				buttonControlsAnimators[i].GetComponent<Animator>().ResetTrigger("hide");
			}
			else
			{
				buttonControlsAnimators[i].GetComponent<Animator>().SetTrigger("hide");
				buttonControlsAnimators[i].GetComponent<Animator>().ResetTrigger("show");
			}
		}
	}
	public void SetFloatTorque()
	{
		if(GameManager.instance.cartBehav.jumpStage == 5)
		{
			if(clikedLeft)
			{
				finalForce += Time.deltaTime * acceleration;
				finalForce = Mathf.Clamp(finalForce, -1.0f, 1.0f);
			}
			if(clikedRight)
			{
				finalForce -= Time.deltaTime * acceleration;
				finalForce = Mathf.Clamp(finalForce, -1.0f, 1.0f);
			}
			if(!clikedRight && !clikedLeft)
			{
				finalForce *= 1.0f/deceleration;
			}
		}
		else
		{
			{
				finalForce = 0.0f;
			}
		}
	}
	public void ResetButtonInput()
	{
		LeftUnPressed();
		RightUnPressed();
	}
}
