using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the part of Unity's player: builds the scenes and prefabs in code (blank placeholders for
/// the art and sound), loads "menu" and runs frames as the commands on stdin say.
/// </summary>
public static class Program {

	const int UI = 5;
	const float Speed = -4;

	static AudioClip click, take, thunder, rain, menuMusic, gameMusic;

	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static void Start() {
		Engine.Reset();
		click = new AudioClip("Click", 0.2f);
		take = new AudioClip("Take", 0.3f);
		thunder = new AudioClip("Thunder", 1);
		rain = new AudioClip("Rain", 2);
		menuMusic = new AudioClip("MenuMusic", 60);
		gameMusic = new AudioClip("GameMusic", 60);
		Engine.AddResource("Sounds/Death", new AudioClip("Death", 3));
		Engine.AddResource("Sounds/NewRecord", new AudioClip("NewRecord", 2));
		Engine.AddResource("Sounds/Plaf", new AudioClip("Plaf", 0.5f));
		Engine.AddPrefab("Prefabs/Transition", Transition);
		Engine.AddPrefab("Prefabs/PauseScreen", PauseScreen);
		Engine.AddPrefab("Prefabs/EndScreen", EndScreen);
		Engine.AddPrefab("Prefabs/GUI/Ad", Ad);
		Engine.AddPrefab("Prefabs/GameElements/Cloud", Cloud);
		GameObject coin = Engine.AddPrefab("Elements/Coin", () => Item("Coin", false));
		GameObject multiplier = Engine.AddPrefab("Elements/Multiplier", () => Item("Multiplier", true));
		GameObject rainElement = Engine.AddPrefab("Elements/Rain", () => {
			GameObject go = Obj("RainElement", 0, 0, null, "Rain");
			go.AddComponent<RainPosition>().lifeTime = 7;
			return go;
		});
		// alts: (position, altitude), 1-based; position 1 is the rain's, altitude 1 the ground.
		Pattern("Patterns/Easy/Easy", new[] { coin, multiplier, rainElement }, new[] { new Vector2(2, 1), new Vector2(3, 2), new Vector2(1, 3) });
		Pattern("Patterns/Medium/Medium", new[] { coin, coin, multiplier, rainElement }, new[] { new Vector2(2, 1), new Vector2(3, 1), new Vector2(3, 2), new Vector2(1, 3) });
		Pattern("Patterns/Hard/Hard", new[] { multiplier, coin, multiplier, rainElement }, new[] { new Vector2(2, 2), new Vector2(3, 1), new Vector2(3, 2), new Vector2(1, 3) });
		Engine.AddScene("menu", Menu);
		Engine.AddScene("game", Game);
		Application.LoadLevel("menu");
		Engine.Step();
		Console.WriteLine(Status());
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
			case "tap":
				Touch(words[1], 1);
				break;
			case "hold":
				Touch(words[1], int.Parse(words[2]));
				break;
			case "wait":
				for (int i = int.Parse(words[1]); i > 0; i--) {
					Engine.Step();
				}
				break;
			case "back":
				Engine.Step(null, KeyCode.Escape);
				break;
			case "leave":
				Engine.ApplicationPause(true);
				break;
			default:
				Console.WriteLine("Example: unknown command " + words[0]);
				break;
		}
		Console.WriteLine(Status());
	}

	// Began in the first frame, held for frames frames, ended in the next.
	static void Touch(string name, int frames) {
		GameObject target = GameObject.Find(name);
		if (target == null) {
			Console.WriteLine("Example: no active object " + name);
			return;
		}
		Vector2 at = Camera.main.WorldToScreenPoint(target.transform.position);
		for (int i = 0; i <= frames; i++) {
			TouchPhase phase = i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Stationary : TouchPhase.Ended;
			Engine.Step(new[] { new Touch { position = at, phase = phase } });
		}
	}

	public static string Status() {
		StringBuilder line = new StringBuilder("level=" + Application.loadedLevelName + " timeScale=" + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (Component c in Object.FindObjectsOfType<Component>()) {
			if (c is TextMesh text) {
				line.Append(" " + c.gameObject.name + "=\"" + text.text + "\"");
			} else if (c is SpriteRenderer renderer && renderer.sprite) {
				line.Append(" " + c.gameObject.name + "=" + renderer.sprite.name);
			} else if (c is Transform && c.tag == "Player") {
				line.Append(" Player=" + c.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture) + "," + c.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture));
			}
		}
		return line.ToString();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		go.transform.parent = parent;
		return go;
	}

	static GameObject Box(string name, float x, float y, float width, float height, Transform parent = null, string tag = "Untagged") {
		GameObject go = Obj(name, x, y, parent, tag);
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	static T Button<T>(string name, float x, float y, Transform parent = null) where T : Button, new() {
		GameObject go = Box(name, x, y, 1.5f, 1, parent, "Button");
		go.layer = UI;
		T button = go.AddComponent<T>();
		button.sound = click;
		return button;
	}

	static TextMesh Text(string name, string text, float x, float y, Transform parent = null) {
		TextMesh mesh = Obj(name, x, y, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static Dictionary<string, AnimationEvent[]> Clip(string trigger, params AnimationEvent[] events) {
		return new Dictionary<string, AnimationEvent[]> { { trigger, events } };
	}

	static AnimationEvent Event(float time, string function, Object parameter = null) {
		return new AnimationEvent { time = time, functionName = function, objectReferenceParameter = parameter };
	}

	// What both scenes hold; the menu's spawner stays off.
	static void Scene(AudioClip music, bool game) {
		Camera camera = Obj("Camera", 0, 0, null, "MainCamera").AddComponent<Camera>();
		ParallaxSpawner spawner = Obj("Spawner", 9, 0, null, "Spawner").AddComponent<ParallaxSpawner>();
		spawner.interval = 3;
		spawner.enabled = game;
		GameObject reference = Obj("ReferencePosition", 0, 0, null, "ReferencePosition");
		ReferencePositions positions = reference.AddComponent<ReferencePositions>();
		positions.positions = new[] { Obj("Position1", 2, 0, reference.transform).transform, Obj("Position2", 0, 0, reference.transform).transform, Obj("Position3", 1, 0, reference.transform).transform };
		positions.alts = new[] { Obj("Ground", 0, -3, reference.transform).transform, Obj("Low", 0, -2, reference.transform).transform, Obj("Sky", 0, 3, reference.transform).transform };
		Obj("LevelMusic").AddComponent<LevelMusic>().clip = music;
		TouchInput input = Obj("TouchInput").AddComponent<TouchInput>();
		input.GUICamera = camera;
		input.layer = 1 << UI;
		Obj("ExitMobile").AddComponent<ExitMobile>();
		Obj("MobileController").AddComponent<MobileController>().pauseOnLoseFocus = game;
	}

	static void Menu() {
		Obj("GameControllerWakeUp").AddComponent<GameControllerWakeUp>();
		Scene(menuMusic, false);
		MenuGUI gui = Obj("MenuGUI").AddComponent<MenuGUI>();
		gui.blink = 1;
		gui.pressToPlay = Text("PressToPlay", "PRESS TO PLAY", 0, 1);
		Button<PlayButton>("Play", 0, -1);
		MusicButton music = Button<MusicButton>("Music", -7, -4);
		music.on = new Sprite { name = "MusicOn" };
		music.off = new Sprite { name = "MusicOff" };
		music.sprite = music.gameObject.AddComponent<SpriteRenderer>();
		SoundButton sound = Button<SoundButton>("Sound", -5, -4);
		sound.on = new Sprite { name = "SoundOn" };
		sound.off = new Sprite { name = "SoundOff" };
		sound.sprite = sound.gameObject.AddComponent<SpriteRenderer>();
		LoginButton login = Button<LoginButton>("Login", 7, -4);
		login.on = new Sprite { name = "LoginOn" };
		login.off = new Sprite { name = "LoginOff" };
		login._sprite = login.gameObject.AddComponent<SpriteRenderer>();
		login._anim = login.gameObject.AddComponent<Animator>();
	}

	static void Game() {
		Scene(gameMusic, true);
		Obj("HUD").AddComponent<HUDController>().score = Text("Score", "", 0, 4.3f);
		Button<PauseButton>("Pause", 8, 4.3f);
		Arrow("Left", -7.5f, -1);
		Arrow("Right", -5.5f, 1);
		Box("Jump", 4.5f, -3.5f, 5, 2).layer = UI;
		Player player = Box("Player", 0, -3, 1, 1, null, "Player").AddComponent<Player>();
		player.speed = 4;
		player.jumpSpeed = 1;
		ParallaxScript background = Obj("Background").AddComponent<ParallaxScript>();
		background.speed = -1;
		background.width = 18;
	}

	static void Arrow(string name, float x, float direction) {
		GameObject arrow = Box(name, x, -4, 1.5f, 1.5f, null, "Arrow");
		arrow.layer = UI;
		arrow.AddComponent<ArrowDirection>().direction = direction;
	}

	static GameObject Transition() {
		GameObject go = Obj("Transition");
		go.AddComponent<SpriteRenderer>();
		Transition transition = go.AddComponent<Transition>();
		transition.inTime = 0.1f;
		transition.outTime = 0.1f;
		return go;
	}

	// The parts that the pause and end screens slide: exit markers, a clear background and a line a side.
	static void Overlay(GameObject root, out Transform exitRight, out Transform exitLeft, out SpriteRenderer background, out Transform[] linesRight, out Transform[] linesLeft) {
		exitRight = Obj("ExitRight", 12, 0, root.transform).transform;
		exitLeft = Obj("ExitLeft", -12, 0, root.transform).transform;
		background = Obj("Background", 0, 0, root.transform).AddComponent<SpriteRenderer>();
		background.color = new Color(0, 0, 0, 0);
		linesRight = new[] { Obj("LineRight", 0, 1, root.transform).transform };
		linesLeft = new[] { Obj("LineLeft", 0, -1, root.transform).transform };
	}

	static GameObject PauseScreen() {
		GameObject root = Obj("PauseScreen");
		PauseGUI gui = root.AddComponent<PauseGUI>();
		gui.smooth = 0.14f;
		Overlay(root, out gui.exitRight, out gui.exitLeft, out gui.background, out gui.linesRight, out gui.linesLeft);
		Text("Title", "PAUSA", 0, 2, root.transform);
		Button<ContinueButton>("Continue", 0, 0, root.transform);
		Button<ExitButton>("Exit", 0, -1.5f, root.transform);
		GameObject spinner = Obj("Spinner", 0, 3, root.transform);
		spinner.AddComponent<Animation>().clipCount = 1;
		spinner.AddComponent<AnimationController>();
		return root;
	}

	static GameObject EndScreen() {
		GameObject root = Obj("EndScreen");
		EndGUI gui = root.AddComponent<EndGUI>();
		gui.smooth = 0.14f;
		Overlay(root, out gui.exitRight, out gui.exitLeft, out gui.background, out gui.linesRight, out gui.linesLeft);
		gui.frase = Text("Phrase", "", 0, 3, root.transform);
		gui.score = Text("EndScore", "", 0, 2, root.transform);
		gui.record = Text("Best", "", 0, 1, root.transform);
		gui.frases = new[] { "¡Casi!", "¡Empapado!", "¡Otra vez!" };
		gui.blinkingRecord = Obj("Blink", 0, 0, root.transform).AddComponent<MenuGUI>();
		gui.blinkingRecord.blink = 1;
		gui.blinkingRecord.pressToPlay = gui.record;
		Button<RetryButton>("Retry", -2, -1.5f, root.transform)._end = gui;
		Button<ExitButton>("Exit", 2, -1.5f, root.transform);
		return root;
	}

	static GameObject Ad() {
		GameObject ad = Obj("Ad");
		ad.AddComponent<Ad>();
		Text("AdText", "PUBLICIDAD", 0, 4, ad.transform);
		Button<CloseAdButton>("CloseAd", 7, 3.5f, ad.transform).adScreen = ad;
		return ad;
	}

	// A cloud rains and kills from 1 s to 3 s after it appears; its clips' events say when.
	static GameObject Cloud() {
		GameObject root = Obj("Cloud");
		Cloud cloud = root.AddComponent<Cloud>();
		root.AddComponent<AudioSource>();
		root.AddComponent<Automovement>().speed = Speed;
		root.AddComponent<Animator>().clips = new Dictionary<string, AnimationEvent[]> {
			{ "Restart", new[] { Event(0.5f, "playSound", thunder), Event(1, "StartRain"), Event(1, "playSoundLoop", rain), Event(1, "StartDeadZone"), Event(3, "StopDeadZone"), Event(3, "StopRain") } },
			{ "Destruction", new[] { Event(0, "StopDeadZone"), Event(0, "StopRain"), Event(0.5f, "DestroyCloud") } }
		};
		cloud.rain = Obj("Rain", 0, 0, root.transform).AddComponent<ParticleSystem>();
		cloud.deadZone = Box("DeadZone", 0, -3.5f, 1.5f, 6, root.transform, "DeadZone");
		cloud.deadZone.SetActive(false);
		cloud.sprite = Obj("Sprite", 0, 0, root.transform);
		cloud.thunderClip = thunder;
		cloud.rainClip = rain;
		return root;
	}

	static GameObject Item(string name, bool multiplier) {
		GameObject go = Box(name, 0, 0, 0.5f, 0.5f);
		go.AddComponent<PatternPosition>();
		Item item = go.AddComponent<Item>();
		item.multiplier = multiplier;
		item.collectible = !multiplier;
		item.takeSound = new[] { take };
		go.AddComponent<Animator>().clips = Clip("Take", Event(0.3f, "Autodestroy"));
		return go;
	}

	static void Pattern(string path, GameObject[] elements, Vector2[] alts) {
		Engine.AddPrefab(path, () => {
			GameObject go = Obj(path.Substring(path.LastIndexOf('/') + 1));
			PatternCreation creation = go.AddComponent<PatternCreation>();
			creation.elements = elements;
			creation.alts = alts;
			go.AddComponent<Automovement>().speed = Speed;
			return go;
		});
	}
}
