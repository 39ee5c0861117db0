/*
 * Sequences background music between an action phase and an air phase on three AudioSources.
 * UpdateEngine is the single state machine; it is driven by FixedUpdate with fixedDeltaTime when
 * timeScale is 1, and otherwise by both Update (tss.delta) and OnGUI repaint events
 * (tss.startupDelta). The action phase plays a kick and then a looping lead-up until fadeToAir
 * switches to air, where two air loops play together and are crossfaded after crossfadeFireTime.
 * fadeOutAir ramps air down and action back up.
 */
using UnityEngine;

public class MusicEngine : MonoBehaviour 
{

	public float masterVolume;
	public float menuVolume;
	public float userVolume;
	
	public float airVolume;
	public float acitonVolume;
	
	public float unit;

	public AudioSource actionSource;
	public AudioSource airSource;
	public AudioSource airSource2;

	public AudioClip[] actionLoops;
	public AudioClip[] airLoops;

	public float actionTimer;
	public float airTimer;

	public bool action;
	public bool air;

	public int actionUnit;
	public int airUnit;

	public bool fadeToAir;
	public bool fadeToAir2;
	public float fadeToAirTime;
	public float fadeToAirTimer;

	public bool fadeOutAir;
	public float fadeOutAirTime;
	public float fadeOutAirTimer;

	public TimeSinceStartup tss;
	public float crossfadeFireTimer;
	public float crossfadeFireTime;
	public float test;

	/// <summary>
	/// Each lead-up state adds one quarter of actionLoops[6], so states 2 to 4 plus the start span
	/// one loop length. Start needs at least seven action clips.
	/// </summary>
	public float oneFourthOfActionLength;

	void Start()
	{
		tss=GameObject.Find("TimeSinceStartup").GetComponent<TimeSinceStartup>();
		oneFourthOfActionLength = actionLoops[6].length/4;
	}
	
	void Update()
	{
		float delta = tss.delta;

		// Any timeScale other than 1 lowers the menu factor to 0.6.
		if(Time.timeScale==1)
		{
			menuVolume = 1;
		}
		else
		{
			UpdateEngine(delta);
			menuVolume = .6f;
		}
		test = Time.realtimeSinceStartup;
	}

	void FixedUpdate()
	{
		float delta = Time.fixedDeltaTime;

		if(Time.timeScale==1)
		{
			if(!actionSource.isPlaying && !airSource.isPlaying && !airSource2.isPlaying)
			{
			}
			UpdateEngine(delta);
		}
		else
		{
		}
	}
	
	public void OnGUI()
	{
		float delta = tss.startupDelta;

		if(Time.timeScale==1)
		{
			
		}
		else
		{
			if(Event.current.type == EventType.Repaint)
				UpdateEngine(delta);
		}
	}
	
	public void UpdateEngine(float updateUnit)
	{
		float sound = masterVolume * menuVolume * userVolume;
		actionSource.volume = acitonVolume * sound; 

		if(action)actionTimer-=updateUnit;
		if(air)airTimer-=updateUnit;
		// Counts time spent in air; once it passes crossfadeFireTime, fadeToAir2 starts the
		// crossfade to airSource2.
		if(air)crossfadeFireTimer+=updateUnit;
		
		if(action && actionTimer <= 0)
		{
			switch(actionUnit)
			{
				// Plays the kick clip once and waits for its full length.
				case 0:
					//kick
					actionTimer = actionLoops[4].length;
					actionSource.clip = actionLoops[4];
					actionSource.Play();
					actionUnit = 1;
					actionSource.loop = false;
				break;
		
				// Adds to the timer instead of setting it, so any overshoot below zero is carried
				// over. Once the looping clip plays, isPlaying stays true, so after one pass
				// through cases 2 to 4 this case only waits for fadeToAir.
				case 1:
					//leadup start
					if(fadeToAir)
					{
						actionUnit = 5;
					}
					else if(!actionSource.isPlaying)
					{
						actionSource.loop =true;
						actionTimer += oneFourthOfActionLength;
						actionSource.clip = actionLoops[6];
						actionSource.Play();
						actionUnit = 2;
					}
				break;
		
				case 2:
					//leadup 1
					if(fadeToAir)
					{
						actionUnit=5;
					}
					else
					{
						actionTimer += oneFourthOfActionLength;
						actionUnit = 3;
					}
				break;
		
				case 3:
					//leadup 2
					if(fadeToAir)
					{
						actionUnit=5;
					}
					else
					{
						actionTimer += oneFourthOfActionLength;
						actionUnit = 4;
					}
				break;
		
				case 4:
					//leadup 3
					if(fadeToAir)
					{
						actionUnit = 5;
					}
					else
					{
						actionTimer += oneFourthOfActionLength;
						actionUnit = 1;
					}
				break;
		
				// actionUnit ends at 0 because the later assignment wins, so the next action phase
				// restarts with the kick. The transition clip plays once on airSource before the
				// air loops.
				case 5:
					//fade towards air mode
				
					action = false;
					air = true;
				
					airTimer = actionLoops[5].length;
					airSource.clip = actionLoops[5];
					airSource.Play();
					actionSource.Stop();
					airSource.loop = false;
					actionUnit = 1;
					airUnit = 0;
					actionUnit = 0;
					fadeToAir = false;
				
					fadeOutAirTimer = 0;
					crossfadeFireTimer = 0;
					fadeToAir2 = false;
					airVolume = 1;
					break;
				
				case 6:
					// Loopunit
					actionTimer = actionLoops[0].length;
					actionSource.clip = actionLoops[0];
					actionUnit = 0;
					fadeToAir = false;
					
				break;
			}
		}
		
		if(air && airTimer <=0)
		{
			switch(airUnit)
			{
				// Waits for the transition clip to finish, then starts both air loops together;
				// they keep playing, so this case does nothing afterwards.
				case 0:
					//  air loops			
					if(!airSource.isPlaying)
					{
						airSource.loop = true;
						airSource2.loop = true;
						airTimer += airLoops[0].length;
						airSource.clip = airLoops[0];
						airSource.Play();
						airSource2.clip = airLoops[1];
						airSource2.Play();
						airUnit = 0;
					}					
				break;
				
				case 1:
				
				break;
			}
		}
		else
		{
			
		}
		

		//various fade adjustments
		//fade to air2 adjustments
		if(fadeToAir2 && fadeToAirTimer<=0)
		{
			// Seeds the crossfade at 0.1 so it starts growing; it rises to fadeToAirTime while
			// fadeToAir2 holds and falls back to 0 when it is cleared.
			fadeToAirTimer = .1f;
		}
		if(fadeToAirTimer>0 && fadeToAir2)
		{
			fadeToAirTimer += updateUnit;
		}
		else if(!fadeToAir2)
		{
			fadeToAirTimer -= updateUnit;
		}
		
		if(fadeToAirTimer <=0 && !fadeToAir2)
		{
			fadeToAirTimer =0;
		}
		if(fadeToAirTimer > fadeToAirTime)
		{
			fadeToAirTimer = fadeToAirTime;
		}

		//fade to air & back
		if(fadeOutAir && fadeOutAirTimer==0)
		{
			// Seeded only from exactly 0; case 5 resets it to 0, so each air phase can fade out
			// once.
			fadeOutAirTimer = .1f;
		}
		if(fadeOutAirTimer > 0)
		{
			fadeOutAirTimer +=updateUnit;
		}
		
		if(fadeOutAirTimer >= fadeOutAirTime)
		{
			fadeOutAir = false;
			fadeOutAirTimer = fadeOutAirTime;
			air = false;
		}

		//main volume controls
		if(fadeOutAir)
		{
			// Air falls from 1 to 0 while action rises from 0 to 1 over fadeOutAirTime.
			airVolume = 1-(fadeOutAirTimer/fadeOutAirTime);
		}
		if(fadeOutAir)
		{
			acitonVolume = (fadeOutAirTimer/fadeOutAirTime);
		}
		else if( !fadeOutAir && !air)
		{
			acitonVolume = 1;
		}
		
		// The two air loops split the volume by the crossfade fraction; for example timer 1 of 2
		// gives each half.
		airSource2.volume = sound * airVolume * (fadeToAirTimer/fadeToAirTime);
		airSource.volume = sound * airVolume * (1-(fadeToAirTimer/fadeToAirTime));
		
		// Because the timer starts at 0.1, action resumes after about 0.4 s of fade-out.
		if(fadeOutAirTimer>.5f && !action)
		{
			action = true;
		}

		if(crossfadeFireTimer > crossfadeFireTime)
		{
			fadeToAir2 = true;
		}
		
		if(!action && !fadeOutAir && air)
		{
			// The step is per call, so the rise speed depends on how often UpdateEngine runs.
			airVolume+=.005f;
			airVolume = Mathf.Clamp01(airVolume);
		}
		
	}
	
	public void StopEverything()
	{
		actionSource.Stop();
		airSource.Stop();
		airSource2.Stop();
	}
	
	/// <summary>
	/// Resumes only the sources whose phase timer still has time left.
	/// </summary>
	public void PlayEverything()
	{
		if(actionTimer>0)
		actionSource.Play();
		if(airTimer>0)
		airSource.Play();
		if(airTimer>0)
		airSource2.Play();
	}
}
