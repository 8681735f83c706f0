/*
 * Rewrites this object's Text each frame, chosen by GameObject name: Limit shows the round clock
 * as mm:ss once Tut is 4, e.g. 125 seconds as 02:05, while Score and HighScore show those values.
 */
using UnityEngine;
using UnityEngine.UI;

public class Counter : MonoBehaviour {

    private Text txt;

    void Start()
    {
        txt = GetComponent<Text>();
    }

	void Update()
    {
        if (PlayerPrefs.GetInt("Tut") == 4) {
            if (name == "Limit") {
				var seconds = GameManager.instance.limit;
				string minutes = Mathf.Floor (seconds / 60).ToString ("00");
				string secondsText = (seconds % 60).ToString ("00");
				txt.text = minutes + ":" + secondsText;
			}
        }

        if (name == "Score") {
            txt.text = "" + GameManager.instance.Score;
        }

        if (name == "HighScore") {
            txt.text = "" + PlayerPrefs.GetInt("highscore");
        }
    }
}
