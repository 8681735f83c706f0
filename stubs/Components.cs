// Stands in for Unity's camera, animator, audio and art (UnityEngine), its UI (UnityEngine.UI) and
// scene loading (UnityEngine.SceneManagement). Art and sound are blank placeholders.
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get { return Engine.objects.FirstOrDefault (o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera> (); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return ViewportToWorldPoint (new Vector3 (p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 ViewportToWorldPoint (Vector3 v) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (2 * v.x - 1) * orthographicSize * Screen.width / Screen.height, c.y + (2 * v.y - 1) * orthographicSize, c.z + v.z);
		}
	}

	// Plays the panels' close clip: SetBool ("in", true) runs it for clipLength seconds of unscaled
	// time, then sends endEvent to the object's scripts.
	public class Animator : Behaviour {
		public string endEvent;
		const float clipLength = 0.3f;
		internal float clipTime = -1;

		public void SetBool (string name, bool value) {
			if (name == "in" && value && clipTime == -1 && endEvent != null && gameObject.activeInHierarchy)
				clipTime = 0;
		}

		internal void Tick () {
			if (clipTime >= 0 && (clipTime += Engine.frameTime) >= clipLength) {
				clipTime = -2;
				Engine.Send (gameObject, endEvent);
			}
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip clip;
		public bool loop;
		public void Play () { }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class LineRenderer : Behaviour {
		public Vector3[] positions = new Vector3[4];
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Toggle : Behaviour {
		public bool isOn;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// Takes effect at the end of the frame.
		public static void LoadScene (int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; }
	}
}
