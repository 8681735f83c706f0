using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts the game as the player does, through the scenes that example/ builds, and drives it with
// the player's typed commands. Console output (Debug.Log, the stand-ins' prints) is kept in log.
public abstract class Play {

	protected readonly StringWriter log = new StringWriter ();

	static Play () {
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.Combine (Path.GetTempPath (), "duckhunt-tests.prefs"));
	}

	protected Play () {
		Console.SetOut (log);
	}

	// A first start from fresh prefs, but for those given.
	protected static void Begin (params (string key, int value)[] prefs) {
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		PlayGameServices.scores.Clear ();
		PlayGameServices.achievements.Clear ();
		foreach (var (key, value) in prefs) {
			PlayerPrefs.SetInt (key, value);
		}
		UnityEngine.Random.InitState (1);
		Host.Start ();
	}

	// A later start, with what the earlier one saved.
	protected static void Restart () {
		Engine.Reset ();
		Host.Start ();
	}

	// A round started from the menu, the tutorial done.
	protected static void Round (int bow = 0, int lives = 3) {
		Begin (("Tut", 4), ("Bow", bow), ("Lives", lives));
		Run ("click MainMenu pointerDown", "wait 0.4");
	}

	protected static GameManager game { get { return GameManager.instance; } }

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Assert.True (Host.Run (command), command);
		}
	}

	protected static void Tap (Component target) {
		Vector2 p = Host.ScreenPoint (target.transform.position);
		Run ($"tap {p.x:0} {p.y:0}");
	}

	protected static void Miss () {
		Run ("tap 20 700");
	}

	// Three misses: game over from the three lives a round starts with.
	protected static void LoseAllLives () {
		Miss ();
		Miss ();
		Miss ();
	}

	protected static GameObject UI (string name) {
		return GameObject.Find ("Canvas_Global").transform.Find (name).gameObject;
	}

	protected static string Text (string name) {
		return UI (name).GetComponent<Text> ().text;
	}

	// Placed in the world as the game places it: a child of the camera.
	protected static T Spawn<T> (GameObject prefab, float x, float y) where T : Component {
		GameObject o = UnityEngine.Object.Instantiate (prefab, new Vector3 (x, y), Quaternion.identity);
		o.transform.parent = Camera.main.transform;
		return o.GetComponent<T> ();
	}

	protected static PowerUp PowerUp (PowerupType type, float x, float y) {
		PowerUp p = Spawn<PowerUp> (game.powerupObj, x, y);
		p.type = type;
		return p;
	}
}
