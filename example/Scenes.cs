// The host's part: the game's two scenes built in code, as the Unity editor would hold them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from plain objects and components. Engine runs a registered builder only
/// inside a scene load, where waking is held back until the whole scene exists. Fields set on a
/// component after AddComponent are therefore in place before its Awake and OnEnable run.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Must run before the first load reaches the end of a frame, since EndOfFrame calls
	/// Engine.scenes by the loaded number and a missing entry throws.
	/// </summary>
	public static void Register () {
		Engine.scenes [0] = Services;
		Engine.scenes [1] = Game;
	}

	/// <summary>
	/// The parent is set before the local position, so x and y are relative to the parent, or world
	/// coordinates for a root. SetActive (false) only marks the object here, because during a build
	/// the engine neither wakes nor stops anything.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
		var o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3 (x, y);
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Returns the one component added to the new object, not the object; callers reach the object
	/// through gameObject.
	/// </summary>
	static T Add<T> (string name, GameObject parent, float x = 0, float y = 0, bool active = true) where T : Component {
		return Make (name, parent, x, y, active).AddComponent<T> ();
	}

	/// <summary>
	/// Blank assets that carry only a name, which is all Host.Show prints to tell sprites apart.
	/// </summary>
	static Sprite Art (string name) { return new Sprite { name = name }; }
	static AudioClip Sound (string name) { return new AudioClip { name = name }; }

	static SpriteRenderer Drawn (GameObject o, string sprite) {
		var renderer = o.AddComponent<SpriteRenderer> ();
		renderer.sprite = Art (sprite);
		return renderer;
	}

	static void Collider (GameObject o, float width, float height) {
		o.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
	}

	/// <summary>
	/// The panel's Animator sends OnFinished to the panel's scripts, AnimationManager among them,
	/// when its close clip ends. Panels start inactive unless active is passed.
	/// </summary>
	static AnimationManager Panel (string name, GameObject canvas, bool active = false) {
		GameObject panel = Make (name, canvas, active: active);
		panel.AddComponent<Animator> ().endEvent = "OnFinished";
		return panel.AddComponent<AnimationManager> ();
	}

	// Scene 0: the services object, kept across loads, set as the Inspector would.
	static void Services () {
		var services = new GameObject ("Services");
		services.AddComponent<DontDestroyOnLoad> ();
		services.AddComponent<CallBAcksVideoInapps> ();
		// Filled after AddComponent, which works because Awake waits until the load activates the
		// new roots.
		GirlGameConfigs configs = services.AddComponent<GirlGameConfigs> ();
		// Kept in the order the skus field documents: no ads, 10 lives, 25 lives, unlimited lives.
		configs.skus = new[] { "noads", "lives10", "lives25", "livesunlimited" }.Select (s => "com.example.duckhunt." + s).ToArray ();
		configs.LeaderBoardID = "com.example.duckhunt.bestscore";
		configs.achievementIDs = new[] { "score1", "score25", "score100" }.Select (s => "com.example.duckhunt." + s).ToArray ();
		// Paired by index with achievementIDs: score 25 unlocks the second ID once the saved high
		// score reaches it, so the two arrays need the same length.
		configs.achievementScores = new[] { 1, 25, 100 };
	}

	// Scene 1: the game.
	static void Game () {
		GameObject camera = Make ("Camera");
		// Camera.main finds the camera by this tag, so Host.ScreenPoint depends on it.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraManager> ().horizontalResolution = 1280;
		GameManager game = camera.AddComponent<GameManager> ();
		// Both sources sit on the camera object, so GetComponent<AudioSource> would give only
		// BgMusic; each must be handed over by field.
		game.BgMusic = camera.AddComponent<AudioSource> ();
		game.ClickSounds = camera.AddComponent<AudioSource> ();
		game.minSpawnTime = 0.5f;
		game.maxSpawnTime = 1.5f;
		game.PlayAreaRR = Sound ("PlayAreaRR");
		game.MenuRR = Sound ("MenuRR");
		game.BtnActionSound = Sound ("BtnActionSound");
		game.BirdShotSound = Sound ("BirdShotSound");
		game.ArrowMissSound = Sound ("ArrowMissSound");
		game.TimeFreezSound = Sound ("TimeFreezSound");
		game.ClockArrivalSound = Sound ("ClockArrivalSound");
		game.GameOverRR = Sound ("GameOverRR");
		game.SoundOn = Art ("sound_on");
		game.SoundOff = Art ("sound_off");
		game.MusicOn = Art ("music_on");
		game.MusicOff = Art ("music_off");
		game.BirdImg = Art ("bird");
		// Same order as PowerupType after none. PowerUpImgs gets its own array of the same four
		// sprites.
		game.PowerupSplist = new[] { "timer", "freeze", "bomb", "clone" }.Select (Art).ToList ();
		game.PowerUpImgs = game.PowerupSplist.ToArray ();

		// Host.Show looks up this name with GameObject.Find, so a rename empties the UI part of
		// the printout.
		GameObject canvas = Make ("Canvas_Global");
		canvas.AddComponent<NewUI> ();
		AnimationManager menu = Panel ("MainMenu", canvas, true);
		game.AnimationManagerScript = menu;
		AnimationManager pause = Panel ("Pause", canvas);
		// Pause and Settings each hold children named Music and Sound. GameObject.Find gives the
		// first active one, so a click by name reaches whichever of these panels is active.
		game.InGameMusicImg = Add<Image> ("Music", pause.gameObject);
		game.InGameSoundImg = Add<Image> ("Sound", pause.gameObject);
		AnimationManager gameOver = Panel ("GameOver", canvas);
		// Only SaveMeImg starts shown; GameOverImg and HighScorePopUp start hidden.
		gameOver.SaveMeImg = Make ("SaveMeImg", gameOver.gameObject);
		gameOver.GameOverImg = Make ("GameOverImg", gameOver.gameObject, active: false);
		gameOver.HighScorePopUp = Make ("HighScorePopUp", gameOver.gameObject, active: false);
		AnimationManager settings = Panel ("Settings", canvas);
		game.MusicImg = Add<Image> ("Music", settings.gameObject);
		game.SoundsImg = Add<Image> ("Sound", settings.gameObject);
		game.BowToggle = Add<Toggle> ("Bow", settings.gameObject);
		game.TouchToggle = Add<Toggle> ("Touch", settings.gameObject);
		Panel ("Store", canvas).gameObject.AddComponent<StoreManager> ();
		// Each HUD text gets a Counter on the same object.
		foreach (string hud in new[] { "Limit", "Score", "HighScore" }) {
			Add<Text> (hud, canvas).gameObject.AddComponent<Counter> ();
		}
		game.LivesCount = Add<Text> ("Lives", canvas);
		game.TutorialPanel = Make ("TutorialPanel", canvas, active: false);
		game.TutObj = Make ("TutObj", game.TutorialPanel, active: false);
		game.TutorialInfoPanel = Make ("TutorialInfoPanel", canvas, active: false);
		game.RefImage = Add<Image> ("RefImage", game.TutorialInfoPanel);
		game.PowerUpTxt = Add<Text> ("PowerUpTxt", game.TutorialInfoPanel);
		game.FinalText = Make ("FinalText", game.TutorialInfoPanel, active: false);

		// The world: the pause button, the edges just outside the view, the bow and the menu ducks.
		GameObject pauseButton = Make ("PauseBtn", null, 5.8f, 3f, false);
		// Starts inactive, so it neither draws nor collides until something activates it through
		// menu.PauseBtn.
		pauseButton.tag = "pause";
		Drawn (pauseButton, "pause");
		Collider (pauseButton, 0.8f, 0.8f);
		menu.PauseBtn = pauseButton;
		// Each tuple is centre x, y, width and height. The top band spans y 3.8 to 5.8 and the
		// right band x 6.6 to 8.6, against a view of y ±5 and x ±8.9 at orthographic size 5 and
		// 1280 by 720.
		foreach (var (x, y, width, height) in new[] { (0f, 4.8f, 20f, 2f), (0f, -4.8f, 20f, 2f), (-7.6f, 0f, 2f, 12f), (7.6f, 0f, 2f, 12f) }) {
			GameObject edge = Make ("Edge", null, x, y);
			edge.tag = "Respawn";
			Collider (edge, width, height);
		}

		// An inactive parent keeps its children as templates: Find and FindObjectsOfType skip
		// them, so they neither update nor collide. An Instantiate copy has no parent and the
		// child's own active flag, so the copy is live.
		GameObject prefabs = Make ("Prefabs", active: false);
		GameObject arrow = Make ("Arrow", prefabs);
		arrow.AddComponent<Arrow> ();
		Drawn (arrow, "arrow");
		// The tip sits 0.7 to the right of the arrow's centre and carries the arrow tag, the
		// collider and the ArrowTip script, so hits are tested at the tip rather than over the
		// whole shaft.
		GameObject tip = Make ("Tip", arrow, 0.7f);
		tip.tag = "arrow";
		tip.AddComponent<ArrowTip> ();
		Collider (tip, 0.3f, 0.3f);
		tip.AddComponent<Rigidbody2D> ();

		GameObject bow = Make ("Bow", null, -5f, -1f, false);
		Drawn (bow, "bow");
		bow.AddComponent<LineRenderer> ();
		bowAndarrow bowScript = bow.AddComponent<bowAndarrow> ();
		bowScript.arrowPrefab = arrow;
		// String ends 1 above and 1 below the bow. The middle and pull-out points both start 0.44
		// to its left.
		bowScript.bowStartPoint = Make ("BowStart", bow, 0, 1).transform;
		bowScript.bowEndPoint = Make ("BowEnd", bow, 0, -1).transform;
		bowScript.bowMiddlePos = Make ("BowMiddle", bow, -0.44f).transform;
		bowScript.stringPullout = Make ("StringPullout", bow, -0.44f).transform;
		game.bow = bow;

		// Drawn returns the renderer, so the duck script is added through its gameObject. The
		// second duck differs only in birdR and sits 0.6 higher.
		Drawn (Make ("Duck", null, 0, -3.6f), "duck").gameObject.AddComponent<duck> ();
		Drawn (Make ("Duck", null, 0, -3f), "duck").gameObject.AddComponent<duck> ().birdR = true;

		GameObject bird = Make ("Bird", prefabs);
		bird.AddComponent<Animator> ();
		Drawn (bird, "bird");
		Collider (bird, 0.8f, 0.8f);
		bird.AddComponent<Rigidbody2D> ();
		// The bird and the power-up templates both move at speed 2; GameManager receives them as
		// prefab and powerupObj.
		bird.AddComponent<BirdFly> ().speed = 2;
		game.prefab = bird;

		GameObject powerUp = Make ("PowerUp", prefabs);
		powerUp.tag = "powerup";
		Drawn (powerUp, "powerup");
		Collider (powerUp, 0.8f, 0.8f);
		powerUp.AddComponent<PowerUp> ().Speed = 2;
		game.powerupObj = powerUp;
	}
}
