// The host's part: Unity's player. It starts the game, turns typed commands into input and frames,
// and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

	// Scene 0, then scene 1, as the player loads them.
	public static void Start () {
		Scenes.Register ();
		Screen.width = 1280;
		Screen.height = 720;
		SceneManager.LoadScene (0);
		Frames (1);
		SceneManager.LoadScene (1);
		Frames (2);
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// tap X Y, drag X1 Y1 X2 Y2, click OBJECT METHOD [ARG], key K, wait S. False for anything else.
	public static bool Run (string command) {
		string[] w = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ()) {
		case "tap" when w.Length == 3:
			var at = new Vector3 (Number (w [1]), Number (w [2]));
			Engine.SetInput (true, false, at);
			Frames (1);
			Engine.SetInput (false, true, at);
			Frames (1);
			return true;
		case "drag" when w.Length == 5:
			Vector3 from = new Vector3 (Number (w [1]), Number (w [2])), to = new Vector3 (Number (w [3]), Number (w [4]));
			for (int i = 0; i <= 10; i++) {
				Engine.SetInput (i == 0, false, from + (to - from) * (i / 10f));
				Frames (1);
			}
			Engine.SetInput (false, true, to);
			Frames (1);
			return true;
		case "click" when w.Length >= 3:
			Click (w [1], w [2], w.ElementAtOrDefault (3));
			Frames (1);
			return true;
		case "key" when w.Length == 2 && Enum.TryParse (w [1], true, out KeyCode key):
			Engine.SetInput (false, false, Input.mousePosition, key);
			Frames (1);
			return true;
		case "wait" when w.Length == 2:
			Frames ((int)Math.Round (Number (w [1]) / Engine.frameTime));
			return true;
		}
		return false;
	}

	// A button or toggle: METHOD (with ARG) on the active object named OBJECT, as its wiring would.
	static void Click (string name, string method, string arg) {
		MonoBehaviour script = GameObject.Find (name)?.GetComponents<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetMethod (method) != null);
		if (script == null) {
			Debug.Log ("No active " + name + " with " + method);
			return;
		}
		MethodInfo m = script.GetType ().GetMethod (method);
		ParameterInfo[] p = m.GetParameters ();
		m.Invoke (script, p.Length == 0 ? null : new[] { arg == null ? p [0].DefaultValue : Convert.ChangeType (arg, p [0].ParameterType) });
	}

	// The game state, the active UI under Canvas_Global with its texts and sprites, and each active
	// world sprite at its screen position.
	public static string Show () {
		var screen = new StringBuilder ("state " + GameManager.instance.gamestate + (Time.timeScale == 0 ? ", time stopped" : "") + "\n");
		Canvas (GameObject.Find ("Canvas_Global").transform, "", screen);
		foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer> ()) {
			Vector2 p = ScreenPoint (r.transform.position);
			screen.AppendLine ($"{r.name} [{r.sprite?.name}] at {p.x:0} {p.y:0}");
		}
		return screen.ToString ();
	}

	static void Canvas (Transform parent, string indent, StringBuilder screen) {
		foreach (Transform t in parent) {
			if (!t.gameObject.activeSelf) {
				continue;
			}
			Text text = t.GetComponent<Text> ();
			Image image = t.GetComponent<Image> ();
			Toggle toggle = t.GetComponent<Toggle> ();
			screen.AppendLine (indent + t.name + (text && text.enabled ? $" \"{text.text}\"" : "") + (image && image.enabled ? $" [{image.sprite?.name}]" : "") + (toggle ? " " + (toggle.isOn ? "on" : "off") : ""));
			Canvas (t, indent + "  ", screen);
		}
	}

	public static Vector2 ScreenPoint (Vector3 world) {
		Camera cam = Camera.main;
		Vector3 c = cam.transform.position;
		float h = cam.orthographicSize;
		return new Vector2 (((world.x - c.x) / (h * Screen.width / Screen.height) + 1) / 2 * Screen.width, ((world.y - c.y) / h + 1) / 2 * Screen.height);
	}
}
