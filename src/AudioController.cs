/*
 * Wraps a music source and an effects source, saving the on/off choices through the save object
 * and easing each source's volume every frame. The constructor reads the saved switches, the play
 * methods set clips, and Update blends the current volume toward a target, capped by the master
 * volume. Because the class is not a MonoBehaviour, its owner must call Update each frame or
 * volume changes never take effect.
 */
using UnityEngine;


public class AudioController
{
	
	private const float DEFAULT_DECAY = 0.2f;
	
	private AudioSource _music;
	private AudioSource _sfx;
	public float masterMusicVolume;  
	public float masterSoundVolume;  
	public bool isMusicOn;
	public bool isSoundOn;
	
	private float mVolume;
	private float sVolume;

	public AudioController(AudioSource music, AudioSource sfx)
	{
		_music = music;
		_sfx = sfx;
		
		_music.playOnAwake = false;
		_sfx.playOnAwake = false;
		
		masterMusicVolume = 0.4f;
		masterSoundVolume = 0.6f;
		mVolume = 1;
		sVolume = 1;
		_music.volume = mVolume;
		_sfx.volume = sVolume;

		// Any saved value other than "off", including a missing one, leaves music on.
		if(GameController.Instance.Save().GetString("mVolume")=="off")
		{
			isMusicOn = false;
			_music.volume = 0;
		}
		else
		{
			isMusicOn = true;
		}

		if(GameController.Instance.Save().GetString("sVolume")=="off")
		{
			isSoundOn = false;
			_sfx.volume = 0;
		}
		else
		{
			isSoundOn = true;
		}

	}
	
	public AudioSource musicSource
	{
		get { return _music; }
	}
	
	public AudioSource soundSource
	{
		get { return _sfx; }
	}
	
	public void playMusic(AudioClip track, bool loop)
	{
		_music.clip = track;
		_music.loop = loop;
		_music.Play();
	}

	public void playLevelMusic(AudioClip track)
	{
		// Calling again with the clip already assigned does not restart the track.
		if(_music.clip != track)
			playMusic(track,true);
	}
	
	/// <summary>
	/// Only sets the target; Update eases toward it, e.g. from 0.4 toward 0.05 the first frame
	/// gives 0.4 + (0.05 - 0.4) * 0.1 = 0.365.
	/// </summary>
	public void musicVolume(float vol)
	{
		mVolume = vol;
	}
	
	public void playMusicAtTime(AudioClip track, bool loop, float waitTime)
	{
		_music.clip = track;
		_music.loop = loop;
		_music.PlayScheduled(AudioSettings.dspTime + waitTime);
	}

	/// <summary>
	/// Only flips the flag and saves it; Update then silences or restores the source.
	/// </summary>
	public void soundOn(bool state)
	{
		if(state)
		{
			isSoundOn = true;
			GameController.Instance.Save().SetString("sVolume","on");
		}
		else
		{
			isSoundOn = false;
			GameController.Instance.Save().SetString("sVolume","off");
		}
	}

	public void musicOn(bool state)
	{
		if(state)
		{
			isMusicOn = true;
			GameController.Instance.Save().SetString("mVolume","on");
		}
		else
		{
			isMusicOn = false;
			GameController.Instance.Save().SetString("mVolume","off");
		}
	}

	public void SfxStop()
	{
		_sfx.Stop();
	}

	public void playSound(AudioClip sfx)
	{
		_sfx.clip = sfx;
		_sfx.loop = false;
		_sfx.Play();
	}

	public void playSoundOneShot(AudioClip sfx)
	{
		_sfx.PlayOneShot(sfx);
	}
	
	public void playSoundAt(AudioClip track, float waitTime)
	{
		_sfx.clip = track;
		_sfx.loop = false;
		_sfx.PlayScheduled(AudioSettings.dspTime + waitTime);
	}

	public void Update()
	{
		float tVolume = 0;
		if(isMusicOn)
		{
			tVolume = Mathf.Lerp(_music.volume,mVolume,0.1f);
			tVolume = Mathf.Clamp(tVolume,0,masterMusicVolume);
			_music.volume = tVolume;
		}
		else
		{
			_music.volume = 0;
		}
		if(isSoundOn)
		{
			tVolume = Mathf.Lerp(_sfx.volume,sVolume,0.1f);
			tVolume = Mathf.Clamp(tVolume,0,masterSoundVolume);
			_sfx.volume = tVolume;
		}
		else
		{
			_sfx.volume = 0;
		}
	}
}
