/*
 * Runs the buttons of a menu panel and its closing animation. Most handlers play the shared button
 * sound through GameManager.instance, then change game state, time scale, scene or PlayerPrefs,
 * and show or hide panels. CloseMenu only sets the Animator bool "in". OnFinished applies state
 * chosen by the panel's GameObject name ("MainMenu" or "Pause") and then deactivates the panel.
 * Other handlers also branch on the name "GameOver", so one script serves several panels. Start
 * caches the Animator, so CloseMenu must not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AnimationManager : MonoBehaviour {

	// use for referncig indiviual UI componets 
	public GameObject PauseBtn;
	public GameObject SaveMeImg;
	public GameObject GameOverImg;
    public GameObject HighScorePopUp;
 
	/// <summary>
	/// Null until Start runs, so CloseMenu, including the X-key path in Update, throws if it is
	/// reached earlier.
	/// </summary>
	private Animator anim;

    /// <summary>
    /// Shared by both share intents below as the subject and text extras.
    /// </summary>
    static string subject = "Duck Hunt";
    static string body = "https://play.google.com/store/apps/details?id=com.example.duckhunt";


    /// <summary>
    /// Runs on every activation, not just the first, so the game-over music restarts each time that
    /// panel opens.
    /// </summary>
    void OnEnable() {

		if (gameObject.name == "GameOver") {

			GameManager.instance.SaveMeMusic();
		}

	}

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
    }

	
	// Update is called once per frame
	void Update () {

		// The X key closes any panel that has this script, the game-over panel included.
		if (Input.GetKeyDown(KeyCode.X))
		{
			CloseMenu ();

		}
	}

	public void CloseMenu(){

		GameManager.instance.BtnSound ();
		// Nothing here resets "in" to false, so reopening relies on the Animator's own
		// transitions.
		anim.SetBool ("in", true);

	}

	public void Home(){

		// Invoke counts scaled time, so with timeScale left at 0 after a pause the 0.35 s delay
		// would never end and LoadHome would never run.
		Time.timeScale = 1;
		GameManager.instance.BtnSound ();
		Invoke ("LoadHome", 0.35f);

	}
		
	public void LoadHome(){

		// Loads the scene at build index 1.
		SceneManager.LoadScene (1);
	}

   public void ModeToggel(bool tapMode){ 

		GameManager.instance.BtnSound ();
		GameManager.instance.tapMode = tapMode;

		if (tapMode) {

            // "Bow" stores the inverse of tapMode: tap mode saves 0 and the other mode saves 1.
            // Save writes it to disk at once.
            PlayerPrefs.SetInt("Bow", 0);
            PlayerPrefs.Save();

        } else if (!tapMode) {

            PlayerPrefs.SetInt("Bow", 1);
            PlayerPrefs.Save();

        }

    }

	public void Restart(){
		
		// Preplay is set before CloseMenu, so the state changes even if the panel is then
		// deactivated without animating.
		GameManager.instance.gamestate = GameState.Preplay;
		CloseMenu ();
		// Resets the game-over panel so that its next opening shows SaveMeImg rather than
		// GameOverImg. Deactivating it at once also stops the closing animation from playing on
		// it.
		if (gameObject.name == "GameOver") {

            Debug.Log("CALLE HERED");
			GameManager.instance.GamePlayBgMethod ();
			gameObject.SetActive (false);
			SaveMeImg.SetActive (true);
			GameOverImg.SetActive (false);

		}
		// Unity's object truthiness also treats a destroyed config object as absent.
		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showRotationAds(1, AdsPageType.ingame, false);
		}

	}


	
	public void pointerDown(){

		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showRotationAds(1, AdsPageType.ingame, false);
		}
		GameManager.instance.GamePlayBgMethod ();
		PauseBtn.SetActive (true);
		CloseMenu ();

		// A "Tut" value of 4 skips this step. Any other value is set to 2, and NextCall runs after
		// 0.5 s of scaled time.
		if (PlayerPrefs.GetInt ("Tut") != 4) {

			PlayerPrefs.SetInt ("Tut", 2);
			Invoke ("InvokeCall", 0.5f);
		
		}

	}

	void InvokeCall(){
	
		GameManager.instance.NextCall ();
	
	}

	public void OnFinished(){

		if (this.name == "MainMenu") {
		
			GameManager.instance.gamestate = GameState.Preplay;

		}

		// The pause panel restores time and the Playing state only when its close finishes, so
		// gameplay stays frozen during the animation.
		if (this.name == "Pause") {

			Time.timeScale = 1.0f;
			GameManager.instance.gamestate = GameState.Playing;

		}

		this.gameObject.SetActive (false);
	
	}

	public void Settings(){

		GameManager.instance.BtnSound ();

		// GameObject.Find returns only active objects, so Canvas_Global must be active.
		// transform.Find also finds inactive children, which lets a hidden Settings panel be
		// shown.
		GameObject.Find ("Canvas_Global").transform.Find ("Settings").gameObject.SetActive (true);

	
	}

	public void StoreButton(){

		GameManager.instance.BtnSound ();

		GameObject.Find ("Canvas_Global").transform.Find ("Store").gameObject.SetActive (true);


	}

	public void GameOverScreen(){
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(1, AdsPageType.lc, false);
            GirlGameConfigs.mee.CheckAchievments();
            // Submits the stored "highscore" from PlayerPrefs, not the score of the run that just
            // ended.
            Prime31.PlayGameServices.submitScore(GirlGameConfigs.mee.LeaderBoardID, PlayerPrefs.GetInt("highscore"), string.Empty);
        }

        SaveMeImg.SetActive (false);
		GameOverImg.SetActive (true);
        // HighScoreBool stays true until CloseHighScorePopUp clears it, so reopening this screen
        // shows the popup again.
        if (GameManager.instance.HighScoreBool)
        {
            HighScorePopUp.SetActive(true);
        }
    }

    public void ShareBtn()
    {
		GameManager.instance.BtnSound ();
        Debug.Log("SHARE BUTTON");
        // Builds an Android send intent for plain text and starts it from Unity's current
        // activity. These Java bridge calls work only on an Android device.
        AndroidJavaClass intentclass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentclass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentclass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentclass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void FBShareBtn()
    {
		GameManager.instance.BtnSound ();
        Debug.Log("FB_SHARE BUTTON");
        AndroidJavaClass intentclass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentclass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        // setPackage limits the intent to that one app package, so no chooser of other apps is
        // offered.
        intentObject.Call<AndroidJavaObject>("setPackage", "com.facebook.katana");
        intentObject.Call<AndroidJavaObject>("putExtra", intentclass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentclass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);

	}
	public void CloseHighScorePopUp()
	{
		// Clears the flag so that GameOverScreen leaves the popup hidden until GameManager sets it
		// again.
		GameManager.instance.HighScoreBool = false;
		HighScorePopUp.SetActive(false);
	}
}
