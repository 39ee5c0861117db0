/*
 * Drives cart sound effects from CartBehav every frame. Ramp, wheel and cart loop volumes follow
 * the movement magnitude through animation curves, with the wheel and cart volumes also following
 * a smoothed ground-contact value. All of these are scaled by the config volumes, an in-menu fade
 * and Time.timeScale. A separate loop system fades one SoundLoop at a time on loopSource, with
 * optional enter and leave clips on singleSource. One-shot methods pick random clips from
 * RandomSound sets by fixed index, and Start must find its sources and CartBehav by name before
 * Update runs.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{

	public bool debugOn;
	public int debugNum;
	public bool debugOff;
	
	public bool test;
	
	/// <summary>
	/// Indexed by fixed numbers (6 for crash, 7 for bounce, 8 for shake) and by rampWeAreOn-1 for
	/// steps.
	/// </summary>
	public RandomSound[] raSound;

	public AudioClip[] soundsUI;
	public SoundLoop[] soundLoops;

	public AudioSource sourceUI;
	public AudioSource sourceCoins;

	public AudioSource loopSource;
	public AudioSource singleSource;
	public AudioSource singleSource2;
	/// <summary>
	/// Only this loop's envelope is advanced in Update; other loops keep their last volume.
	/// </summary>
	public int loopPlaying;
	
	public AudioSource rampSource;
	public AudioSource wheelSource;
	public AudioSource cartSource;

	public float bounceNoiseTreshold = 0.2f;

	// Cart

	public float rawMagnitude;
	public float rawTouchgroundTimer;
	public float rawTouchgroundTimerOld;
	public float rawTouchChase;
	public float rawTouchChase2;
	public float rawTouchChaseSpeed;
	public AnimationCurve magMutator;
	public float magToVolume;
	public float magToVolumeSpan;
	public AnimationCurve pitchMutator;
	public float pitchToVolume;
	public float pitchToVolumeSpan;

	public Vector3 WheelsCartRamp;
	/// <summary>
	/// Per-layer multipliers in the same order as WheelsCartRamp: x wheels, y cart, z ramp.
	/// </summary>
	public Vector3 WheelsCartRampVolumeScheme = new Vector3(1,1,1);

	//ways to get pitch and volume
	//get raw magnitude in float
	//run raw magnitude through animation to check volume
	//spann one - multiply raw magnitude used for standing or slow movement (idle noises)
	//spann two - used for fast movement, moving on rails, make gu noises

	public AudioClip[] fruitlyLoops;

	public float inmenuVolume;
	public float realMasterVolume;
	public float realSfxVolume;
	public float realMusicVolume;
	public float sFx;

	public float oldYposChase;
	public float oldYposChaseSpeed;

	private CartBehav cBeh;

	public float magY;


	void Start () 
	{
		cBeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();

		loopSource = GameObject.Find("SoundLoop").GetComponent<AudioSource>();
		singleSource = GameObject.Find("SoundSingle").GetComponent<AudioSource>();
		singleSource2 = GameObject.Find("SoundSingle2").GetComponent<AudioSource>();
		
		rampSource = GameObject.Find("SoundRamp").GetComponent<AudioSource>();
		wheelSource = GameObject.Find("SoundWheels").GetComponent<AudioSource>();
		cartSource = GameObject.Find("SoundCart").GetComponent<AudioSource>();

		UpdateConfigVolumes();

		for(int d = 0; d<soundLoops.Length;d++)
		{
		}
	}

	public void UpdateConfigVolumes()
	{
		// Each config value is offset by one, so a stored 0 gives a factor of 1.
		realMasterVolume = cBeh.config.masterVolume + 1;
		realSfxVolume = cBeh.config.sfxVolume + 1;
		realMusicVolume = cBeh.config.musicVolume + 1;
	}

	public void SlideSounds()
	{
		// Packs the cart element's clip indices into a vector; the float components are cast back
		// to int to index fruitlyLoops.
		WheelsCartRamp = new Vector3(cBeh.mainCartElement.soundNumberWheels,cBeh.mainCartElement.soundNumberCart,cBeh.mainCartElement.soundNumberRocket);
		rampSource.clip = fruitlyLoops[(int)WheelsCartRamp.z];
		rampSource.Play();
		wheelSource.clip = fruitlyLoops[(int)WheelsCartRamp.x] != null? fruitlyLoops[(int)WheelsCartRamp.x] : null;
		wheelSource.Play();
		cartSource.clip = fruitlyLoops[(int)WheelsCartRamp.y];
		cartSource.Play();
	}

	public void RemoveSlideSounds()
	{
		// Stops only the ramp; the wheel and cart sources keep playing with their volumes still
		// updated.
		rampSource.Stop();
	}

	void Update () 
	{
		if(debugOn)
		{
			debugOn = false;
			GoLoop(debugNum);
		}
		if(debugOff)
		{
			debugOff = false;
			StopLoop(debugNum);
		}

		#region volumeUpdateMechanism goes here

		// Exponential chase of the cart height; magY is the gap between the actual and smoothed
		// height, which sets the bounce volume.
		oldYposChase += ( cBeh.oldYpos.y - oldYposChase) * Time.deltaTime * oldYposChaseSpeed;
		magY = cBeh.oldYpos.y - oldYposChase;
		// Inverted so colorizeTimer 0 gives full volume and 1 gives silence.
		inmenuVolume = Mathf.Clamp(cBeh.gameMenu.colorizeTimer, 0, 1);
		inmenuVolume = 1 - inmenuVolume;

		rawMagnitude = cBeh.debugMagnitude * (cBeh.positionLocked? 0 : 1);
		rawTouchgroundTimer = cBeh.touchDown.newTimer;
		// Magnitude is divided by each span before the curve lookup; for example magnitude 5 with
		// span 10 samples the curve at 0.5.
		magToVolume = magMutator.Evaluate(rawMagnitude / magToVolumeSpan);
		pitchToVolume = pitchMutator.Evaluate(rawMagnitude / pitchToVolumeSpan);

		// Below jumpStage 5, both chase values are held at 1.
		if( cBeh.jumpStage < 5)
		{
			rawTouchChase = 1;
			rawTouchChase2 = 1;
		}
		else
		{
			rawTouchgroundTimer = Mathf.Clamp( rawTouchgroundTimer, 0, 1);
		
			if(rawTouchChase > rawTouchgroundTimer)
			{
				// The first chase falls at half speed and rises at double speed, and the second at
				// one third and three times. For example, speed 2 falls 1 per second and rises 4
				// per second.
				rawTouchChase -= rawTouchChaseSpeed / 2 * Time.deltaTime;
			}
			else if(rawTouchChase < rawTouchgroundTimer)
			{
				rawTouchChase += rawTouchChaseSpeed * 2 * Time.deltaTime;
			}
			
			if(rawTouchChase2 > rawTouchgroundTimer)
			{
				rawTouchChase2 -= rawTouchChaseSpeed / 3 * Time.deltaTime;
			}
			else if(rawTouchChase2 < rawTouchgroundTimer)
			{
				rawTouchChase2 += rawTouchChaseSpeed * 3 * Time.deltaTime;
			}
			
			rawTouchChase = Mathf.Clamp( rawTouchChase , 0 , 1);
			rawTouchChase2 = Mathf.Clamp( rawTouchChase2 , 0 , 1);
		}
		sFx = realSfxVolume * realMasterVolume * inmenuVolume * Time.timeScale;
		rampSource.volume = magToVolume * sFx * WheelsCartRampVolumeScheme.z;
		wheelSource.volume = magToVolume * rawTouchChase * sFx * WheelsCartRampVolumeScheme.x;
		// Above magnitude 4 the cart layer plays at full scheme volume; otherwise at one third.
		cartSource.volume = (rawMagnitude > 4)? magToVolume * sFx * WheelsCartRampVolumeScheme.y * rawTouchChase2
												:magToVolume * rawTouchChase2 * sFx * WheelsCartRampVolumeScheme.y / 3;
		wheelSource.pitch = pitchToVolume;
		rampSource.pitch = pitchToVolume;

		// The envelope moves by 1/attackTime or 1/leaveTime per second; for example attackTime 0.5
		// reaches full volume in 0.5 s. A zero time gives an infinite step that the clamp limits
		// to 0 or 1.
		soundLoops[loopPlaying].timer+= Time.deltaTime;
		if(soundLoops[loopPlaying].rise)
		{
			soundLoops[loopPlaying].volume += (1 / soundLoops[loopPlaying].attackTime) * Time.deltaTime;
		}
		else
		{
			soundLoops[loopPlaying].volume -= (1 / soundLoops[loopPlaying].leaveTime) * Time.deltaTime;
		}
		soundLoops[loopPlaying].volume = Mathf.Clamp(soundLoops[loopPlaying].volume, 0,1);

		loopSource.volume = soundLoops[loopPlaying].volume * sFx;

		#endregion
	}

	public void GoLoop(int number)
	{
		// Switches immediately: the previous loop's clip is replaced rather than faded, and the
		// new loop rises from its stored volume.
		loopPlaying = number;
		soundLoops[number].rise = true;
		soundLoops[number].timer = 0;

		loopSource.clip = soundLoops[number].loop;
		loopSource.Play();

		if( soundLoops[number].enter != null)
		{
			singleSource.clip = soundLoops[number].enter;
			singleSource.Play();
		}
	}

	public void Step()
	{
		// No steps during the first second after startup. The ramp number is 1-based, so ramp 1
		// uses raSound[0], and volume is magnitude/6, for example 3 gives 0.5*sFx.
		if(Time.realtimeSinceStartup > 1)
		{
			singleSource.clip = raSound[cBeh.rampWeAreOn - 1].Get();
			singleSource.volume = Mathf.Clamp( (rawMagnitude / 6) * sFx , 0, 1);
			singleSource.Play();
		}
	}

	public void Crash()
	{
			// Uses the second single source so a crash does not cut a step or shake playing on
			// singleSource.
			singleSource2.clip = raSound[6].Get();
			singleSource2.volume = sFx;
			singleSource2.Play();
	}
	
	public void Shake()
	{
			singleSource.clip = raSound[8].Get();
			singleSource.volume = sFx;
			singleSource.Play();
	}
	
	public void Bounce()
	{
		if(cBeh.jumpStage==5)
		{
			singleSource.clip = raSound[7].Get();
			// The added 0.07 keeps even a still landing slightly audible before the sfx scaling.
			singleSource.volume = Mathf.Clamp( Mathf.Abs(magY) + .07f, 0, 1) * sFx;
			singleSource.Play();
		}
	}
	public void Bounce2()
	{
		if(cBeh.jumpStage==5)
		{
			singleSource2.clip = raSound[7].Get();
			singleSource2.volume = Mathf.Clamp( Mathf.Abs(magY) + .07f, 0, 1) * sFx;
			singleSource2.Play();
		}
	}
	
	public void StopLoop()
	{
		// Starts the fade-out of the current loop; the leave clip replaces whatever is playing on
		// singleSource.
		soundLoops[loopPlaying].rise = false;
		soundLoops[loopPlaying].timer = 0;
		if( soundLoops[loopPlaying].leave != null)
		{
			singleSource.clip = soundLoops[loopPlaying].leave;
			singleSource.Play();
		}
	}

	public void StopLoop(int number)
	{
		soundLoops[number].rise = false;
		soundLoops[number].timer = 0;
		if( soundLoops[number].leave != null)
		{
			singleSource.clip = soundLoops[number].leave;
			singleSource.Play();
		}
	}
	
	public void ZeroVolume()
	{
		// Silences the current loop at once; rise is unchanged, so a rising loop climbs again.
		soundLoops[loopPlaying].volume = 0;
	}

	public void PlayUISound(int number)
	{
		sourceUI.clip = soundsUI[number];
		sourceUI.Play();
	}

	public void PlayCoinSound(int number)
	{
		// Coin sounds come from the same soundsUI array but play on their own source, so they can
		// overlap UI sounds.
		sourceCoins.clip = soundsUI[number];
		sourceCoins.Play();
	}
}

/// <summary>
/// Holds one loop's clips and envelope state; timer and volume are written by SoundManager only
/// while this loop is the current one.
/// </summary>
[System.Serializable]
public class SoundLoop
{
	public string title;
	public AudioClip enter;
	public AudioClip loop;
	public AudioClip leave;
	public float attackTime;
	public float leaveTime;
	
	public float loopInTime;
	public float loopOutTime;
	
	public float timer;
	public float volume;
	public bool rise;
}

/// <summary>
/// Get picks uniformly, since Random.Range with ints excludes the upper bound; an empty sounds
/// array makes it throw.
/// </summary>
[System.Serializable]
public class RandomSound
{
	public string title;
	public AudioClip[] sounds;
	
	public AudioClip Get()
	{
		return sounds[Random.Range(0,sounds.Length)];
	}
}

[System.Serializable]
public class SlideSound
{
	private AudioClip sound;
	public float volume;
}
