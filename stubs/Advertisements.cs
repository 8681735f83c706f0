// Stands in for the ad network (UnityEngine.Advertisements): no ads can be had here. Every ad is
// shown at once, printed, and reported watched to the end.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static void Show (string placementId, Action<bool> onFinished) {
			Debug.Log ("Ad shown: " + placementId);
			onFinished (true);
		}
	}
}
