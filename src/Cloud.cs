/*
 * Runs a reusable cloud's lifetime. Each enable resets its animation, volume, timer and random
 * size. Once the timer runs out, the cloud fires a "Destruction" animation trigger. Update eases
 * the audio toward a target volume and pauses or resumes it around Time.timeScale zero. Disabling
 * the cloud lowers the shared RainPosition.clouds count.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
	
	public int index = -1;
	
	/// <summary>
	/// Shared by all clouds; it is set on the first enable to a third of the master sound volume
	/// and then kept.
	/// </summary>
	private static float maxVolume = -1;
	
	private float initTime;
	private float timeToDestroy = 6.0f;
	
	void OnEnable() {
		if(maxVolume<0) {
			maxVolume = GameController.Instance.Audio().masterSoundVolume/3;
		}
		GetComponent<Animator>().SetTrigger("Restart");
		pause = false;
		volume = maxVolume;
		audio.volume = volume;
		initTime = Time.time;
		// Reset so that extensions added by UpdateCloud in a previous life do not carry over.
		timeToDestroy = 6.0f;
		rain.enableEmission = false;
		
		float size = 1.5f;
		// Integer Random.Range excludes the maximum, so t is 0 or 1: about half the clouds stay at
		// size 1.5 and the rest get 1.5 to 2.
		int t = Random.Range(0,2);
		if(t >= 1) {
			size = Random.Range(1.5f,2.0f);
		}
		
		sprite.transform.localScale = new Vector3(size,size,1.0f);
		
		isSoundOn = GameController.Instance.Audio().isSoundOn;
		
		if(!isSoundOn) {
			audio.volume = 0.0f;
		}
	}
	
	// Sonido
	private void playSound(AudioClip clip) {
		audio.PlayOneShot(clip);
	}
	
	private void playSoundLoop(AudioClip clip) {
		audio.clip = clip;
		audio.loop = true;
		audio.Play();
	}
	private void changeVolume(float vol) {
		volume = vol;
	}
	
	// Cloud visual
	public ParticleSystem rain;
	public GameObject deadZone;
	public GameObject sprite;
	
	// Cloud Sound
	public AudioClip thunderClip;
	public AudioClip rainClip;
	private bool isSoundOn;
	private float volume;
	
	// Prefab
	public Cloud thisPrefab;
	
	private bool pause;
	
	// Update is called once per frame
	void Update () {
		
		// Autodestroy
		if(initTime+timeToDestroy<=Time.time) {
			Autodestruct();
		}
		
		// Sound On/Off
		if(isSoundOn) {
			// Each frame closes 5% of the gap; for example, a volume going from 0 toward 0.3
			// reaches 0.015 after one frame, and the result never goes above maxVolume.
			audio.volume = Mathf.Clamp(Mathf.Lerp(audio.volume,volume,0.05f),0.0f,maxVolume);
		}
		
		
		// Pause system
		if(Time.timeScale==0) {
			// The pause flag records that this script paused the audio, so Play is called only
			// once, when time resumes.
			pause = true;
			audio.Pause();
		} else if(pause) {
			pause = false;
			audio.Play();
		}
	}
	
	// Autodestruct
	private void Autodestruct() {
		GetComponent<Animator>().SetTrigger("Destruction");
	}
	
	// Animation call
	private void DestroyCloud() {
		audio.Stop ();
	}
	
	void OnDisable() {
		RainPosition.clouds--;
	}
	
	
//###########################################
// Cloud Methods  
//###########################################
	
	public void SetTag(int i) {
		gameObject.tag = "cloud"+i;
	}
	
	public void UpdateCloud() {
		// Each call adds three seconds, counted from the enable time.
		timeToDestroy += 3.0f;
	}
	
	public void StartRain() {
		rain.enableEmission = true;
	}
	public void StopRain() {
		rain.enableEmission = false;
	}
	
	public void StartDeadZone() {
		deadZone.SetActive(true);
	}
	public void StopDeadZone() {
		deadZone.SetActive(false);
	}
}
