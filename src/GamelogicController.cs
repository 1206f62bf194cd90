/*
 * Tracks a single run of the game: distance grows with time, collectibles and multipliers add
 * points, and the score decides when the spawner moves from easy to medium to hard pattern sets.
 * GameController calls Update every frame and calls Reset through OnLevelWasLoaded, which restores
 * the run state and recomputes the difficulty thresholds from the saved high score. Death stops
 * the parallax, plays sounds and asks GameController to show the end screen after a delay.
 */
using UnityEngine;

public class GamelogicController{
	private float step = 2;
	private float distance;
	private int multipliers = 1;
	private int collectibles;
	private int pointsPerCollectible = 5;

	public int clouds;
	
	GameObject[] EasyPatterns;
	GameObject[] MediumPatterns;
	GameObject[] HardPatterns;
	
	ParallaxSpawner _spawner;
	bool atMedium, atHard;


	private float mediumScore = 500;
	private float hardScore = 1000;
	private float highscore;
	private bool alive = true;
	private int score;
	
	AudioClip deathSound;
	AudioClip recordSound;
	AudioClip plafClip;
	
	//Pause Stuff
	public bool pause = false;
	PauseGUI pauseScreen;
	
	public GamelogicController(){
		deathSound = Resources.Load<AudioClip>("Sounds/Death");
		recordSound = Resources.Load<AudioClip>("Sounds/NewRecord");
		plafClip = Resources.Load<AudioClip> ("Sounds/Plaf");

		alive = true;
		score = 0;
		multipliers = 1;
		distance = 0;
		collectibles = 0;
		highscore = GameController.Instance.Save().GetHighScore();
		// These thresholds only hold until the first level load, when Reset replaces them with
		// different formulas.
		mediumScore = Mathf.Clamp(highscore/2,500,highscore);
		hardScore = Mathf.Clamp(highscore, 1000, highscore);
		
		EasyPatterns = Resources.LoadAll<GameObject>("Patterns/Easy");
		MediumPatterns = Resources.LoadAll<GameObject>("Patterns/Medium");
		HardPatterns = Resources.LoadAll<GameObject>("Patterns/Hard");
		_spawner = GameObject.FindGameObjectWithTag ("Spawner").GetComponent<ParallaxSpawner> ();
		if (_spawner) {
			_spawner.patterns = EasyPatterns;
		}
	}
	
	public void Pause(){
		//game can be paused after game is started if it is not already paused or dead
		if(!pause && alive){
			pause = true;
			pauseScreen = ((GameObject) GameController.Instance.Inst(Resources.Load<GameObject>("Prefabs/PauseScreen"), Vector3.zero, 
			                                                         Quaternion.identity)).GetComponent<PauseGUI>();
			pauseScreen.Enter();
		}
	}
	
	public void UnPause(){
		//game can be unpaused only if it is already paused
		if(pause){
			pauseScreen.Exit();
		}
	}
	
	//Get Score 
	public int GetScore(){
		return score;
	}
	
	public void GetMultiplier(){
		multipliers ++;
	}
	
	public void GetCollectible(){
		collectibles ++;
	}
	
	public void Update(){
		//do the update calculations if the player is alive
		if(alive){
			GenerateScore();
			// Distance advances step units per second, 2 by default, and multiplying by deltaTime
			// keeps this independent of frame rate.
			distance+=step * Time.deltaTime;
			// Each flag makes its switch happen only once per run; for example, with a saved high
			// score of 2000, Reset sets medium at 500 and hard at 2000.
			if(!atMedium && score >= mediumScore){
				atMedium = true;
				_spawner.patterns = MediumPatterns;
			}
			
			if(!atHard && score >= hardScore){
				atHard = true;
				_spawner.patterns = HardPatterns;
			}
		}
	}
	
	//Function to define the behavoiour when we press to exit the level
	public void OnExitLevel(int i){
		//Do nothing yet
	}
	
	//Function to define the behaviour when the level is loaded and ready
	public void OnLevelWasLoaded(int i){
		Reset();
	}
	
	public void Reset(){
		RainPosition.clouds = 0;
		ParallaxScript.ResumeParallax();
		highscore = GameController.Instance.Save().GetHighScore();
		// For example, a high score of 300 gives medium at 200 and hard at 600, because Clamp
		// raises any value below its minimum up to that minimum.
		mediumScore = Mathf.Clamp(highscore/4,200,1000);
		hardScore = Mathf.Clamp(highscore, 600, highscore);
		_spawner = GameObject.FindGameObjectWithTag ("Spawner").GetComponent<ParallaxSpawner> ();
		_spawner.patterns = EasyPatterns;
		atMedium = false;
		atHard = false;
		distance = 0;
		collectibles = 0;
		multipliers = 1;
		clouds = 0;
		alive = true;
		pause = false;
	}
	
	public bool isAlive(){
		return alive;
	}
	
	//Kill the player
	public void Death(){
		//can die only if alive first
		if(alive){
			alive = false;
			ParallaxScript.StopParallax();
			// Only a score strictly above the saved high score counts as a record, and in both
			// branches the end-screen delay is a quarter of the death clip's length, for example
			// 0.5 s for a 2 s clip.
			if(GetScore()>highscore){
				GameController.Instance.Save().SendScore();
				GameController.Instance.Audio().playSoundOneShot(recordSound);
				GameController.Instance.Death(deathSound.length/4, true);
			}
			else{
				GameController.Instance.Audio().playSoundOneShot(deathSound);
				GameController.Instance.Death(deathSound.length/4, false);
			}
			// This clip plays on every death, together with the record sound or the death sound.
			GameController.Instance.Audio().playSoundOneShot(plafClip);
		}
	}
	
	public void ResetLevel(){
		GameController.Instance.Level().ResetLevel();
	}
	
	public int[] GetStats(){
		// Readers of this array depend on its order: multipliers, distance truncated to a whole
		// number, collectibles, then points per collectible.
		return new int[]{multipliers,(int) distance, collectibles, pointsPerCollectible};
	}
	
	
	public void GenerateScore(){
		// For example, distance 120.7 with 3 collectibles and multipliers 2 gives 120 + 3*5*2 =
		// 150, and the result is capped at 99999.
		score = Mathf.Clamp((int)distance + collectibles*pointsPerCollectible*multipliers,0,99999);
	}
	
}
