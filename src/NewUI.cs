/*
 * Publishes its latest instance as Instance; MoreGames opens publisherPage.
 */
using UnityEngine;

public class NewUI : MonoBehaviour {

	public static NewUI Instance;
	public string publisherPage = "https://play.google.com/store/apps/developer?id=com.example";

	void Awake () {
		Instance = this;
	}

	public void MoreGames () {
		Application.OpenURL (publisherPage);
	}
}
