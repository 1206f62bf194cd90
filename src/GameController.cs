/*
 * Lazily builds one persistent game controller object that holds the save, event, logic, level,
 * audio and cloud-pool subsystems in static fields and hands them out through accessor methods.
 * Unity messages it receives, such as Update and scene loads, are forwarded to those subsystems.
 * It schedules death end screens and level resets with Invoke delays, and it creates, loads and
 * shows or hides a banner ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GameController : MonoBehaviour {
	static EventsController _event;
	static AudioController _audio;
	static GamelogicController _logic;
	static LevelController _level;
	static SaveController _save;
	static CloudPool _pool;

	static BannerView bannerView;
	
	private static GameController instance;
	static bool adLastTime;
	
	
	/// <summary>
	/// The first access builds everything, and DontDestroyOnLoad keeps the same controller and
	/// subsystems alive across scene changes.
	/// </summary>
	public static GameController Instance{
		
		get{
			//Create a gameController object if it doesn't exist
			if(instance == null){
				GameObject gameController = new GameObject("gameController");
				GameObject.DontDestroyOnLoad(gameController);
				instance = gameController.AddComponent<GameController>();
				gameController.tag = "GameController";

				
				// The save controller must exist before the logic controller, because the logic
				// constructor reads the high score through Instance.Save(); instance is already
				// assigned above, so that nested call returns at once instead of building a second
				// controller.
				_save = new SaveController(Resources.Load("Assembly") as TextAsset);
				_event = new EventsController();
				_logic = new GamelogicController();
				_level = new LevelController();
				_audio = new AudioController (gameController.AddComponent<AudioSource> (), 
				                              gameController.AddComponent<AudioSource> ());
				_pool = gameController.AddComponent<CloudPool>();
				adLastTime = false;
				// The banner is requested at startup and then hidden until ShowBanner is called.
				bannerView = new BannerView ("YOUR_AD_UNIT_ID", AdSize.MediumRectangle, AdPosition.Bottom);
				RequestBanner();
				bannerView.Hide ();
			}
			return instance;
		}
	}
	
	public static void RequestBanner()
	{
		AdRequest request = new AdRequest.Builder().
			AddKeyword("game").TagForChildDirectedTreatment(false).AddExtra("color_bg", "9B30FF").Build();
		bannerView.LoadAd(request);
	}
	
	public void ShowBanner(){
		bannerView.Show ();
	}
	public void HideBanner(){
		bannerView.Hide ();
	}
	
	//Instantiate Function
	public Object Inst(GameObject obj, Vector3 pos, Quaternion rot){
		return Instantiate(obj, pos, rot);
	}
	
	
	/// <summary>
	/// Music drops to 5% at once; the end screen appears after delay seconds so the death sound can
	/// play first.
	/// </summary>
	public void Death(float delay, bool record){
		_audio.musicVolume (0.05f);
		// When record is true the new-record screen is shown; otherwise the plain end screen is
		// shown, which may also bring up an ad.
		if(record)
			Invoke ("RecordScreen", delay);
		else
			Invoke ("DeadScreen", delay);
	}
	
	void RecordScreen(){
		EndGUI endgui = ((GameObject) Instantiate(Resources.Load<GameObject>("Prefabs/EndScreen"),Vector3.zero, Quaternion.identity)).GetComponent<EndGUI>();
		endgui.Record();
	}
	void DeadScreen(){
		// An ad appears on about 45 of every 100 deaths but never twice in a row: after a death
		// that showed an ad, the next death only clears the flag and skips the roll.
		if(adLastTime){
			adLastTime = false;
		}
		else{
			if(Random.Range(0,100) < 45){
				adLastTime = true;
				Instantiate(Resources.Load<GameObject>("Prefabs/GUI/Ad"), Vector3.zero, Quaternion.identity);
			}
		}
		Instantiate(Resources.Load<GameObject>("Prefabs/EndScreen"),Vector3.zero,Quaternion.identity);
	}
	
	public void ResetLevelIn(float delay){
		Invoke ("ResetLevel", delay);
	}
	
	void ResetLevel(){
		_level.ResetLevel();
	}
	
	void Update(){
		_logic.Update();
		_audio.Update();
	}
	
	void OnExitLevel(int level){
		_event.OnExitLevel(level);
		_logic.OnExitLevel(level);
	}
	
	/// <summary>
	/// This undoes the death effects of the previous run: music returns to full volume after Death
	/// lowered it, sound effects stop, and time scale is restored to 1.
	/// </summary>
	void OnLevelWasLoaded(int level){
		_event.OnLevelWasLoaded(level);
		_logic.OnLevelWasLoaded(level);
		_pool.SetPool();
		_audio.musicVolume(1);
		_audio.SfxStop();
		Time.timeScale = 1;
	}
	
	public LevelController Level(){
		return _level;
	}
	
	public SaveController Save(){
		return _save;
	}
	
	public EventsController Events(){
		return _event;
	}
	
	public AudioController Audio(){
		return _audio;
	}
	
	public GamelogicController Logic(){
		return _logic;
	}
	
	public void WakeUp(){
	}
	
}

public class GameControllerWakeUp: MonoBehaviour{
	/// <summary>
	/// Reading Instance here forces the controller and its subsystems to be created when this
	/// component's object awakes.
	/// </summary>
	void Awake(){
		GameController.Instance.WakeUp();
	}
}
