// Stands in for Unity's Android bridge (UnityEngine): there is no device here. Objects remember the
// calls made on them; what would reach the device (an activity started, a toast shown) is printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AndroidJavaObject {
		public string className;
		public List<string> calls = new List<string> ();

		public AndroidJavaObject (string className) { this.className = className; }

		public void Call (string method, params object[] args) { Call<AndroidJavaObject> (method, args); }

		// Builder calls (setAction, putExtra, ...) answer the object itself, as an Intent's do.
		public T Call<T> (string method, params object[] args) {
			calls.Add (method + "(" + string.Join (", ", args) + ")");
			if (method == "startActivity" || method == "show")
				Debug.Log ("Device: " + method + " " + (args.Length > 0 ? args [0] : this));
			return (T)(object)this;
		}

		public override string ToString () { return className + " " + string.Join (" ", calls); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		static AndroidJavaObject currentActivity = new AndroidJavaObject ("com.unity3d.player.UnityPlayerActivity");
		static Dictionary<string, object> statics = new Dictionary<string, object> {
			{ "ACTION_SEND", "android.intent.action.SEND" },
			{ "EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
			{ "EXTRA_TEXT", "android.intent.extra.TEXT" },
			{ "LENGTH_SHORT", 0 },
		};

		public AndroidJavaClass (string className) : base (className) { }

		public T GetStatic<T> (string field) { return (T)(field == "currentActivity" ? currentActivity : statics [field]); }

		public T CallStatic<T> (string method, params object[] args) {
			var result = new AndroidJavaObject (className);
			result.calls.Add (method + "(" + string.Join (", ", args.Skip (1)) + ")");
			return (T)(object)result;
		}
	}
}
