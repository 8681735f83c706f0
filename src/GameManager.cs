/*
 * Runs the round loop as one static instance whose gamestate setter reacts to each assignment by
 * opening menus, starting a round, storing the high score or pausing. A round begins in PrePlay,
 * which clears the camera's children, fills a bird pool parented to the main camera, resets lives,
 * clock and difficulty, and restarts the TimeTick coroutine. Each frame while Playing or Freeze,
 * Update spawns birds and, in tap mode, raycasts taps to kill birds, apply power-ups, pause or
 * count a miss. TimeTick lowers the clock once a second, raises gameMode and spawns power-ups.
 * Settings and the tutorial step live in PlayerPrefs, and the "Tut" step gates the clock display
 * and miss penalties.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	//Script
	public AnimationManager AnimationManagerScript;

	/// <summary>
	/// Seconds between bird spawns; SpawnBirds draws each delay from this range, shortened in tap
	/// mode at Medium and Hard.
	/// </summary>
	public float minSpawnTime, maxSpawnTime;
	public float distFromCamera = 10;

	private float timer, nextTime;

	public GameObject prefab;

	/// <summary>
	/// Birds created so far, reused while inactive; entries are only ever added.
	/// </summary>
	List<GameObject> itemPool = new List<GameObject>();

	private Vector2 inputPos;

	/// <summary>
	/// Misses left this round, loaded from the Lives preference in PrePlay.
	/// </summary>
	private int bulletCount;
	public Text LivesCount;

	public GameState gameStatus_;

	/// <summary>
	/// Seconds left on the round clock; TimeTick lowers it and the timer power-up adds 30.
	/// </summary>
	public int limit;
	public static GameManager instance;

	public int Score;
	/// <summary>
	/// Seconds since the last power-up; a new one spawns once this passes powerupNextTimer, an
	/// integer from 2 to 9.
	/// </summary>
	private int powerupTimer;
	private int powerupNextTimer;
	public GameObject powerupObj;

	/// <summary>
	/// Seconds played this round, used to step gameMode from Easy to Medium to Hard.
	/// </summary>
	private int gameTimer;

	public GameMode gameMode;

	public List<Sprite> PowerupSplist;
	public Sprite[] PowerUpImgs = new Sprite[4];

	public GameObject bow;

	public bool tapMode = true;

	public GameObject TutorialPanel;                        //Tutorial Of Game
	public GameObject TutorialInfoPanel;
	public Image RefImage;
	public Text PowerUpTxt;
	public GameObject FinalText;
	public GameObject TutObj;

	public Sprite BirdImg;

	private int NumRecord;

	public Image InGameSoundImg;                                   //Settings Img
	public Image InGameMusicImg;
	public Image SoundsImg;
	public Image MusicImg;
	public Sprite SoundOn, SoundOff;
	public Sprite MusicOn, MusicOff;

	public AudioSource BgMusic;
	public AudioSource ClickSounds;
	public AudioClip PlayAreaRR;
	public AudioClip MenuRR;
	public AudioClip BtnActionSound;
	public AudioClip BirdShotSound;
	public AudioClip ArrowMissSound;
	public AudioClip TimeFreezSound;
	public AudioClip ClockArrivalSound;
	public AudioClip GameOverRR;

	/// <summary>
	/// Set by AfterSaveMeVideo so the next PrePlay keeps Score; PrePlay clears it again.
	/// </summary>
	public bool ReplayBool;

	public Toggle BowToggle;
	public Toggle TouchToggle;

	public bool HighScoreBool;


	// Use this for initialization
	void Awake() {

		if (GirlGameConfigs.mee) {
			GirlGameConfigs.mee.showRotationAds (1, AdsPageType.menu, false);
		}

		//Version : 1.1
		if (instance == null) {
			instance = this;
		} else {
			// A second GameManager leaves instance on the first and switches its own state to map,
			// which shows the main menu.
			Debug.LogError ("instance already exist");
			gamestate = GameState.map;
		}

		// A missing key reads as 0, so this runs only until the Tut key is first written, starting
		// tutorial step 1.
		if (!PlayerPrefs.HasKey ("Tut") && PlayerPrefs.GetInt ("Tut") != 4) {                                  //Tutorial On Scenefirst Load
			PlayerPrefs.SetInt ("Tut", 1);
			TutorialMethod (PlayerPrefs.GetInt ("Tut"));
		}

		// Defaults to 3 misses; 5000 or more is treated as unlimited by PrePlay and misFire.
		if (!PlayerPrefs.HasKey ("Lives")) {                                //Number of Birds
			PlayerPrefs.SetInt ("Lives", 3);
			PlayerPrefs.Save ();
		}

		if (!PlayerPrefs.HasKey ("MusicState")) {
			PlayerPrefs.SetInt ("MusicState", 1);
			PlayerPrefs.Save ();
		}

		if (!PlayerPrefs.HasKey ("SoundState")) {
			PlayerPrefs.SetInt ("SoundState", 1);
			PlayerPrefs.Save ();
		}

		if (PlayerPrefs.GetInt ("MusicState") == 1)       //Loading Music State Initially
			{
			BgMusic.volume = 1;
			MusicImg.sprite = MusicOn;
			InGameMusicImg.sprite = MusicOn;
		} else if (PlayerPrefs.GetInt ("MusicState") == 0) {
			BgMusic.volume = 0;
			MusicImg.sprite = MusicOff;
			InGameMusicImg.sprite = MusicOff;
		}

		if (PlayerPrefs.GetInt ("SoundState") == 1)       //Loading Sound State Initially
			{
			ClickSounds.volume = 1;
			SoundsImg.sprite = SoundOn;
			InGameSoundImg.sprite = SoundOn;
		} else if (PlayerPrefs.GetInt ("SoundState") == 0) {
			ClickSounds.volume = 0;
			SoundsImg.sprite = SoundOff;
			InGameSoundImg.sprite = SoundOff;
		}

		// A missing Bow key also reads as 0 below, so both blocks select touch mode on a first
		// launch.
		if (!PlayerPrefs.HasKey ("Bow")) {					//FIRST TIME WHEN OPENNING GAME - TOUCH MODE ON
			AnimationManagerScript.ModeToggel (true);
			TouchToggle.isOn = true;
		}

		if (PlayerPrefs.GetInt ("Bow") == 0) {			//TOUCH MODE ON
			AnimationManagerScript.ModeToggel (true);
			TouchToggle.isOn = true;
		} else if (PlayerPrefs.GetInt ("Bow") == 1) {	//BOW MODE ON
			AnimationManagerScript.ModeToggel (false);
			BowToggle.isOn = true;
		}
	}

    
	/// <summary>
	/// Every assignment, even of the current value, reruns these side effects; Preplay calls
	/// PrePlay, which itself assigns Playing, so the state ends as Playing.
	/// </summary>
	public GameState gamestate {
		get { return gameStatus_; }
		set {
			gameStatus_ = value;
			if (gameStatus_ == GameState.map) {
				enablemap ();
			}
			if (gameStatus_ == GameState.Preplay) {
				PrePlay ();
			} else if (gameStatus_ == GameState.GameOver) {
				if (GirlGameConfigs.mee) {
					GirlGameConfigs.mee.showRotationAds (1, AdsPageType.lf, false);
				}
				if (Score > PlayerPrefs.GetInt ("highscore")) {
					PlayerPrefs.SetInt ("highscore", Score);
					HighScoreBool = true;
				}
				GameObject.Find ("Canvas_Global").transform.Find ("GameOver").gameObject.SetActive (true);
			} else if (gameStatus_ == GameState.Pause) {
				//Version : 1.1
				BtnSound ();
				Debug.Log ("PAUSE");
				// Scaled time stops, which also stalls TimeTick's WaitForSeconds and the freeze
				// wait.
				Time.timeScale = 0f;
				GameObject.Find ("Canvas_Global").transform.Find ("Pause").gameObject.SetActive (true);
			}
		}
	}

	private void enablemap(){
		Debug.LogError ("ENABLE MAP");
		Transform canvas = GameObject.Find ("Canvas_Global").transform;
		foreach (Transform item in canvas) {
			item.gameObject.SetActive (false);
		}
		canvas.Find ("MainMenu").gameObject.SetActive (true);
	}

	/// <summary>
	/// Jitters this object's own position for about 0.05 seconds by up to 0.5 units in x and y,
	/// then puts x and y back to 0.
	/// </summary>
	IEnumerator CameraShake() {
		float shakeTimer = 0.05f;
		while(shakeTimer > 0) {
			Vector2 shakePos = Random.onUnitSphere * 0.5f;
			transform.position = new Vector3(shakePos.x, shakePos.y, transform.position.z);
			shakeTimer -= Time.deltaTime;
			yield return null;
		}
		transform.position = new Vector3(0,0, transform.position.z);
	}

	void PrePlay()
	{
		// Birds and power-ups hang under the main camera, so this clears the previous round; once
		// destroyed, their itemPool entries compare equal to null and GetbirdFromPool skips them.
		foreach (Transform child in Camera.main.transform) {
			Destroy(child.gameObject);
		}

		nextTime = minSpawnTime;
		for(int i=0; i<10; i++)
		GenerateBird();

		// At 5000 or more the counter is hidden and misFire leaves bulletCount untouched.
		bulletCount = PlayerPrefs.GetInt("Lives");
		if (PlayerPrefs.GetInt("Lives") < 5000) {
			LivesCount.text = "" + bulletCount;
		} else if (PlayerPrefs.GetInt("Lives") >= 5000) {
			LivesCount.text = "";
		}

		powerupNextTimer = Random.Range(2, 10);

		limit = 120;
		if (!ReplayBool) {
			Score = 0;
		}
		ReplayBool = false;

		// Stopping by name first keeps a single TimeTick running across restarts.
		StopCoroutine ("TimeTick");
		StartCoroutine ("TimeTick");
		gameMode = GameMode.Easy;
		gameTimer = 0;
		gamestate = GameState.Playing;

		if (PlayerPrefs.GetInt ("Bow") == 0) {                    //On Prepaly State Bow Initially Disable when Touch Mode On
			bow.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Bow") == 1) {             //On Prepaly State Bow Initially Enable when Bow Mode On
			bow.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
		if (gamestate != GameState.Playing && gamestate != GameState.Freeze) {
			return;
		}
		SpawnBirds();
		if(Input.GetMouseButtonDown(0) && tapMode) {
			inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Casts a 0.5-unit ray from the tap point with the point itself as direction; only the
			// first hit decides, and any other object or no hit counts as a misfire.
			RaycastHit2D[] hitObjs = Physics2D.RaycastAll(inputPos, inputPos, 0.5f);
			if(hitObjs.Length > 0) {
				RaycastHit2D birdObj = hitObjs[0];
				if(birdObj.transform != null) {
					if(birdObj.transform.GetComponent<BirdFly>() != null) {
						birdObj.transform.GetComponent<BirdFly>().Die();
						// Tap kills score here, while arrow kills score in BirdFly's trigger.
						Score ++;
					}
					else if(birdObj.transform.tag == "powerup"){
						applyPowerUP(birdObj.transform.GetComponent<PowerUp>());
						Destroy(birdObj.transform.gameObject);
					} else if (birdObj.transform.tag == "pause") {
						gamestate = GameState.Pause;
					}
					else{
						misFire();
					}
				}else {
					misFire();
				}
			}else {
				misFire();
			}
		}
	}

	public void applyPowerUP(PowerUp p){
		// Types are checked one by one; a bomb ends the round at once through the gamestate
		// setter.
		if (p.type == PowerupType.none) {
			return;
		}

		if (p.type == PowerupType.bomb) {
			gamestate = GameState.GameOver;
		}

		if (p.type == PowerupType.timer) {
			limit += 30;
		}

		if (p.type == PowerupType.freeze) {
			StartCoroutine (freeze());
		}
	}

	IEnumerator freeze(){
		// Freeze stops spawning and the clock while taps still work; Playing is restored only if
		// nothing, such as a bomb or pause, changed the state meanwhile.
		gamestate = GameState.Freeze;
		if (tapMode) {
			yield return new WaitForSeconds (2f);
		} else {
			yield return new WaitForSeconds (4f);
		}
		if (gamestate == GameState.Freeze) {
			gamestate = GameState.Playing;
		}
	}

	public void misFire(){
		// Misses cost lives only after the tutorial is finished (Tut 4) and its info panel is
		// closed.
		if (PlayerPrefs.GetInt ("Tut") == 4 && TutorialInfoPanel.activeSelf == false) {      //Tutorial condition for this usage method
			MissedShotSound();
			StopCoroutine("CameraShake");
			StartCoroutine("CameraShake");
			if (PlayerPrefs.GetInt("Lives") < 5000)
			{
				bulletCount--;
				LivesCount.text = ""+bulletCount;
			}else if(PlayerPrefs.GetInt("Lives") >= 5000)
			{
				LivesCount.text = "";
			}

			// Only an exact 0 ends the round, reached by counting down from a Lives value below
			// 5000.
			if(bulletCount == 0) {
				gamestate = GameState.GameOver;
			}
		}
	}

	private void SpawnBirds(){
		// Spawning halts in every state but Playing, including Freeze, while timer keeps its
		// progress.
		if (instance.gamestate != GameState.Playing) {
			return;			
		}
		timer += Time.deltaTime;
		if(timer > nextTime) {
			GameObject bird = GetbirdFromPool();
			bird.transform.position = GetRandomPosintion();
			bird.SetActive(true);
			timer = 0;
			// Delays shrink only in tap mode; e.g. with a 1 to 2 second range, Medium gives about
			// 0.83 to 1.67 and Hard 0.67 to 1.33.
			if (gameMode == GameMode.Medium && tapMode) {
				nextTime = Random.Range(minSpawnTime/1.2f, maxSpawnTime/1.2f);
			}          
			else if (gameMode == GameMode.Hard && tapMode) {
				nextTime = Random.Range(minSpawnTime/1.5f, maxSpawnTime/1.5f);
			} else {
				nextTime = Random.Range(minSpawnTime, maxSpawnTime);
			}
		}
	}

	private GameObject GenerateBird(){
		GameObject bird = Instantiate(prefab, Vector2.zero, Quaternion.identity);
		bird.transform.parent = Camera.main.transform;
		bird.SetActive(false);
		itemPool.Add(bird);
		return bird;
	}

	/// <summary>
	/// Returns the first inactive pooled bird, or creates and pools a new one when all are in use.
	/// </summary>
	private GameObject GetbirdFromPool() {
		for(int i=0; i<itemPool.Count; i++) {
			if(itemPool[i] != null)
			{
				if(!itemPool[i].activeInHierarchy)
				{
					return itemPool[i];
				}
			}
		}
		return GenerateBird();
	}

	private Vector2 GetRandomPosintion() {
		// A random viewport point is mapped to world space and then pinned to a spawn edge;
		// returning it as a Vector2 drops z.
		Vector3 randVector = new Vector3(Random.value, Random.value, distFromCamera);

		randVector = Camera.main.ViewportToWorldPoint(randVector);

		if (tapMode) { 
			randVector.y = -3;
			randVector.x = Mathf.Clamp(randVector.x , -5f, 5f);
		} else {
			// Random.Range(0, 10) gives 0 to 9, so half of bow-mode birds start at y = -3 with x
			// from 0 to 5, the rest at x = 6 with a random height.
			if (Random.Range (0, 10) < 5) {
				randVector.y = -3;
				randVector.x = Mathf.Clamp(randVector.x , 0f, 5f);
			} else {
				randVector.x = 6;
			}
		}

		return randVector;
	}

	private void GenaratePowerUp(){
		GameObject powerup = Instantiate(powerupObj);
		int powerNumber = 0;
		if (tapMode) {
			powerup.transform.position = GetRandomPosintion ();
			// Integer ranges exclude the top, so tap mode picks 1 to 3 and bow mode 1 to 4; the
			// number indexes PowerupSplist from 0 and is cast straight to PowerupType.
			powerNumber = Random.Range(1, 4);
		} else {
			// The int overload gives a whole x from 0 to 4.
			powerup.transform.position = new Vector3 (Random.Range(0, 5), -4f, powerup.transform.position.z);
			powerNumber = Random.Range(1, 5);
		}
		powerup.GetComponent<SpriteRenderer>().sprite = PowerupSplist[powerNumber - 1];
		powerup.GetComponent<PowerUp>().type = (PowerupType)powerNumber;
		powerup.transform.parent = Camera.main.transform;
		SoundPlay (powerNumber - 1);
	}

	public void SoundPlay(int Num) {
		switch (Num) {
		case 1:
			
			break;

		case 2:
			
			break;

		case 3:
			break;

		case 4:
			break;
		}
	}

	IEnumerator TimeTick() {
		// Ticks once per scaled second; only Playing advances the counters, Freeze and Pause hold
		// them, and GameOver ends the loop.
		while (true) {
			yield return new WaitForSeconds (1);
			if (gamestate == GameState.Playing) {
				limit--;
				powerupTimer++;
				gameTimer++;
				// Medium applies from second 16 to 29 and Hard from 31; at exactly 30 the mode
				// stays as it was.
				if (gameTimer > 15 && gameTimer < 30) {
					gameMode = GameMode.Medium;
				}
				if (gameTimer > 30) {
					gameMode = GameMode.Hard;
				}
				if (powerupTimer > powerupNextTimer) {
					GenaratePowerUp ();
					powerupTimer = 0;
					powerupNextTimer = Random.Range (2, 10);
				}
				if (limit <= 0) {
					gamestate = GameState.GameOver;
				}
			} else if (gamestate == GameState.GameOver) {
				yield break;
			}
		}
	}

	public void MoreGamesBtn () {
		BtnSound ();
		Debug.Log ("MoreGamesButton");
		NewUI.Instance.MoreGames ();
	}

	/// <summary>
	/// Step 1 shows the panel and reveals TutObj 0.8 seconds later; step 3, set when a bird dies
	/// during step 2, opens the power-up pages; step 4 hides the panel.
	/// </summary>
	public void TutorialMethod (int TutNum) {
		switch (TutNum) {
		case 1:
			TutorialPanel.SetActive (true);
			Invoke ("CallAfter", 0.8f);
			break;
		case 2:
			break;
		case 3:
			Debug.Log ("TIMESCALE " + Time.timeScale);
			TutorialInfoPanel.SetActive (true);
			TutorialInfoMethod ();
			break;
		case 4:
			TutorialPanel.SetActive (false);
			break;
		}
	}

	public void TutorialInfoMethod () {
		BtnSound ();
		NumRecord++;
		// Pages 3 to 6 show PowerUpImgs 0 to 3, one per power-up text below.
		if (NumRecord >= 3 && NumRecord <= 6) {
			RefImage.sprite = PowerUpImgs [NumRecord - 3];
		}
		switch (NumRecord) {
		case 1:
			RefImage.sprite = BirdImg;
			PowerUpTxt.text = "Tap on the bird to shoot it." +'\n' + '\t' + '\t'+ '\t'+ " (OR) " + '\n'+ "Drag and drop the bow to shoot the bird.";
			break;
		case 2:
			// Undoes the stop set by NextCall and closes the panel; the next page opens when Die
			// moves Tut from 2 to 3.
			Time.timeScale = 1;
			TutorialInfoPanel.SetActive (false);
			break;
		case 3:
			PowerUpTxt.text = "ADD TIME - When you hit the power-up it adds extra time to the clock.";
			break;
		case 4:
			PowerUpTxt.text = "TIMER FREEZE - When you hit the power-up, all the objects on the screen will freeze for N seconds";
			break;
		case 5:
			PowerUpTxt.text = "BOMB - Avoid Bombs. When you hit it's GAME OVER !!!";
			break;
		case 6:
			PowerUpTxt.text = "CLONE - This is only available with BOW control. When you hit this powerup the arrow gets split into two.";
			break;
		case 7:
			if (GirlGameConfigs.mee) {
				GirlGameConfigs.mee.showRotationAds (1, AdsPageType.prelf, false);
				Debug.Log ("TutorialCompleted");
			}
			RefImage.enabled = false;
			PowerUpTxt.enabled = false;
			FinalText.SetActive (true);
			break;
		case 8:
			// Marking Tut as 4 turns on the clock display and miss penalties.
			PlayerPrefs.SetInt ("Tut", 4);
			AnimationManagerScript.Home ();
			break;
		}
	}

	/// <summary>
	/// Moves the tutorial to step 2, where the next bird death advances it, and opens the first
	/// info page 0.7 seconds later.
	/// </summary>
	public void WaitCall () {
		PlayerPrefs.SetInt ("Tut", 2);
		AnimationManagerScript.pointerDown ();                                   //DOWN ARROW animation
		Invoke ("NextCall", 0.7f);
	}

	public void CallAfter () {
		TutObj.SetActive (true);
	}

	public void TutSettings () {
		TutObj.SetActive (false);
		BtnSound ();
	}

	public void NextCall () {
		TutorialPanel.SetActive (true);
		TutorialInfoPanel.SetActive (true);
		TutorialInfoMethod ();
		// Time stands still while the first info page is open; page 2 of TutorialInfoMethod sets
		// it back to 1.
		Time.timeScale = 0;	
	}

	public void LeaderBoardBtn () {
		BtnSound ();
		Debug.Log ("LEADERBOARD BTN");
		GirlGameConfigs.mee.ShowLeaderBoard ();
	}

	public void AchievementsBtn () {
		BtnSound ();
		Debug.Log ("ACHIEVEMENTS BTN");
		GirlGameConfigs.mee.ShowAchievements ();
    }

	public void StoreBtn () {
		BtnSound ();
		Debug.Log ("STORE BTN");
		AnimationManagerScript.StoreButton ();
	}

	public void NoAddsBtn () {
		BtnSound ();
		GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[0]);
		Debug.Log ("NoAdds BTN");
	}
		
	public void MusicStateFunc () {
		BtnSound ();
		// Only 1 and 0 toggle; the new state is saved at once and both menu and in-game icons
		// follow it.
		if (PlayerPrefs.GetInt ("MusicState") == 1) {
			BgMusic.volume = 0;
			PlayerPrefs.SetInt ("MusicState", 0);
			PlayerPrefs.Save ();
			MusicImg.sprite = MusicOff;
			InGameMusicImg.sprite = MusicOff;
		} else if (PlayerPrefs.GetInt ("MusicState") == 0) {
			BgMusic.volume = 1;
			PlayerPrefs.SetInt ("MusicState", 1);
			PlayerPrefs.Save ();
			MusicImg.sprite = MusicOn;
			InGameMusicImg.sprite = MusicOn;
		}
	}

	public void SoundStateFunc () {
		BtnSound ();
		if (PlayerPrefs.GetInt ("SoundState") == 1) {
			ClickSounds.volume = 0;
			PlayerPrefs.SetInt ("SoundState", 0);
			PlayerPrefs.Save ();
			SoundsImg.sprite = SoundOff;
			InGameSoundImg.sprite = SoundOff;
		} else if (PlayerPrefs.GetInt ("SoundState") == 0) {
			ClickSounds.volume = 1;
			PlayerPrefs.SetInt ("SoundState", 1);
			PlayerPrefs.Save ();
			SoundsImg.sprite = SoundOn;
			InGameSoundImg.sprite = SoundOn;
		}
	}

	public void SaveMeVideo () {
		BtnSound ();
		Debug.Log ("SAVE ME VIDEO");
		GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.fullhealthresume);
	}

	public void AfterSaveMeVideo () {
		// If PrePlay runs next, Score is kept instead of reset.
		ReplayBool = true;
		AnimationManagerScript.Restart ();
		GameObject.Find ("GameOver").SetActive (false);
		GamePlayBgMethod ();
	}

	//Version : 1.1
	public void BtnSound () {
		ClickSounds.clip = BtnActionSound;
		ClickSounds.Play ();
		ClickSounds.loop = false;
	}

	public void MenuBgMethod () {
		BgMusic.clip = MenuRR;
		BgMusic.Play ();
	}

	public void GamePlayBgMethod () {
		BgMusic.clip = PlayAreaRR;
		BgMusic.Play ();
	}

	public void BirdDieSound () {
		ClickSounds.clip = BirdShotSound;
		ClickSounds.Play ();
		ClickSounds.loop = false;
	}

	public void MissedShotSound () {
		ClickSounds.clip = ArrowMissSound;
		ClickSounds.Play ();
		ClickSounds.loop = false;
	}

	public void SaveMeMusic () {
		BgMusic.clip = GameOverRR;
		BgMusic.Play ();
	}

	public void AddTimerSfx () {
		ClickSounds.clip = ClockArrivalSound;
		ClickSounds.Play ();
		// Keeps looping until StopPowerUpSound clears loop, which PowerUp calls when it rises past
		// y = 7.
		ClickSounds.loop = true;
	}

	public void TimeFreezSfx () {
	}

	public void StopPowerUpSound() {
		ClickSounds.clip = BtnActionSound;
		ClickSounds.loop = false;
	}
}
