/*
 * Drives the game end to end, one test per player-facing job. Each test starts through Play's
 * Begin, Restart or Round, acts through typed commands sent by Run, Tap and Miss, then checks
 * GameManager.instance, panels under Canvas_Global, saved PlayerPrefs and the console log that
 * Play captures. Begin clears the prefs and the PlayGameServices score and achievement collections
 * and seeds Unity's random generator with 1, so every test starts from the same state and the same
 * spawn sequence. Round also marks the tutorial done and sets the bow mode and the lives.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : Play {

	[Fact]
	public void FirstStartSetsDefaultsAndShowsTheTutorialLaterStartsKeepTheSettings () {
		Begin ();
		// A first start writes 3 lives, music and sound on, Bow 0 and Tut 1. Comparing one tuple
		// shows all five values when any of them differs.
		Assert.Equal ((3, 1, 1, 0, 1), (PlayerPrefs.GetInt ("Lives"), PlayerPrefs.GetInt ("MusicState"), PlayerPrefs.GetInt ("SoundState"), PlayerPrefs.GetInt ("Bow"), PlayerPrefs.GetInt ("Tut")));
		Assert.Equal (("music_on", "sound_on"), (game.MusicImg.sprite.name, game.SoundsImg.sprite.name));
		Assert.True (game.tapMode && game.TutorialPanel.activeSelf && !game.TutObj.activeSelf);
		// TutObj is still hidden right after start and must be shown within 0.8 seconds.
		Run ("wait 0.8");
		Assert.True (game.TutObj.activeSelf);
		// Turning music off and the mode toggle to false must survive Restart, which keeps the
		// saved prefs. After the reload the tutorial panel no longer opens.
		Run ("click Camera MusicStateFunc", "click MainMenu ModeToggel false");
		Restart ();
		Assert.Equal (("music_off", false, true), (game.MusicImg.sprite.name, game.tapMode, game.BowToggle.isOn));
		Assert.False (game.TutorialPanel.activeSelf);
	}

	[Fact]
	public void TutorialStepsThroughItsPagesAndEndsByReloadingTheGame () {
		Begin ();
		// The first tutorial page is in the Playing state but with timeScale 0, so nothing moves
		// until the info panel is dismissed, which sets timeScale back to 1.
		Run ("wait 1", "click Camera WaitCall", "wait 1");
		Assert.Equal ((GameState.Playing, 0f, "bird"), (game.gamestate, Time.timeScale, game.RefImage.sprite.name));
		Assert.StartsWith ("Tap on the bird", game.PowerUpTxt.text);
		Run ("click Camera TutorialInfoMethod");
		Assert.Equal ((1f, false), (Time.timeScale, game.TutorialInfoPanel.activeSelf));
		// A miss during the tutorial leaves lives at 3.
		Miss ();
		Assert.Equal ("3", game.LivesCount.text);
		// The bird is placed under the camera at (3,1) by Spawn, so Tap can turn its world
		// position into a screen point. Hitting it moves the tutorial to Tut 3 and the timer page.
		Tap (Spawn<BirdFly> (game.prefab, 3, 1));
		Assert.Equal (("timer", 3), (game.RefImage.sprite.name, PlayerPrefs.GetInt ("Tut")));
		Assert.StartsWith ("ADD TIME", game.PowerUpTxt.text);
		// Three more info clicks reach the clone page, and one more shows FinalText and disables
		// the power-up text.
		Run ("click Camera TutorialInfoMethod", "click Camera TutorialInfoMethod", "click Camera TutorialInfoMethod");
		Assert.Equal ("clone", game.RefImage.sprite.name);
		Run ("click Camera TutorialInfoMethod");
		Assert.True (game.FinalText.activeSelf && !game.PowerUpTxt.enabled);
		// Unity's overloaded == reports a destroyed object as null. So before == null, with a live
		// game, proves that the last click reloaded the scene and replaced the GameManager.
		GameManager before = game;
		Run ("click Camera TutorialInfoMethod", "wait 0.5");
		Assert.True (before == null && game != null && !game.TutorialPanel.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("Tut"));
	}

	[Fact]
	public void PlayFromTheMenuStartsATwoMinuteRound () {
		// Tut 4 from Round skips the tutorial. Bow 0 is tap mode, so the bow stays hidden.
		Round ();
		Assert.Equal (GameState.Playing, game.gamestate);
		Assert.Equal (("02:00", "0", "3"), (Text ("Limit"), Text ("Score"), game.LivesCount.text));
		// GameObject converts to bool, so this fails if PauseBtn is not found.
		Assert.True (GameObject.Find ("PauseBtn") && !game.bow.activeSelf && !UI ("MainMenu").activeSelf);
	}

	[Fact]
	public void BirdsComeFromThePoolFlyAndTurnAndGoBackAtTheEdges () {
		Round ();
		Run ("wait 1");
		BirdFly bird = Object.FindObjectsOfType<BirdFly> ().First ();
		Vector3 start = bird.transform.position;
		// Each bird is stored with the sign of its x scale across 150 steps of 0.02 s (3 s). A
		// bird seen with both signs has turned at least once.
		var sides = new System.Collections.Generic.HashSet<(BirdFly, bool)> ();
		for (int i = 0; i < 150; i++) {
			Run ("wait 0.02");
			sides.UnionWith (Object.FindObjectsOfType<BirdFly> ().Select (b => (b, b.transform.localScale.x > 0)));
		}
		Assert.True (sides.GroupBy (s => s.Item1).Any (g => g.Count () == 2));
		Assert.True (bird.transform.position.y > start.y);
		// At y 3.5 the bird must be deactivated within one step. Reading gameObject on a destroyed
		// object would throw, so this also shows it was not destroyed.
		bird.transform.position = new Vector3 (0, 3.5f);
		Run ("wait 0.02");
		Assert.False (bird.gameObject.activeSelf);
	}

	[Fact]
	public void TappingABirdScoresAndMissesCostLivesUntilGameOver () {
		Round ();
		BirdFly bird = Spawn<BirdFly> (game.prefab, 3, 1);
		Tap (bird);
		// A hit raises the score to 1 and plays BirdShotSound, and within 0.1 s the bird is lower
		// than where it was hit.
		Assert.Equal (("1", game.BirdShotSound), (Text ("Score"), game.ClickSounds.clip));
		float y = bird.transform.position.y;
		Run ("wait 0.1");
		Assert.True (bird.transform.position.y < y);
		Miss ();
		// A miss drops lives from 3 to 2, plays ArrowMissSound and moves the GameManager's
		// transform off x 0. The next two misses reach 0 lives and GameOver.
		Assert.Equal (("2", game.ArrowMissSound), (game.LivesCount.text, game.ClickSounds.clip));
		Assert.NotEqual (0f, game.transform.position.x);
		Miss ();
		Miss ();
		Assert.Equal (GameState.GameOver, game.gamestate);
	}

	[Fact]
	public void TheBowShootsAnArrowThatSticksInABirdOrMissesOutOfView () {
		// Drags are in screen pixels. The first drag is expected to put an arrow into the bird
		// spawned at (-1,-1) within 0.3 s.
		Round (bow: 1);
		Assert.True (game.bow.activeSelf);
		BirdFly bird = Spawn<BirdFly> (game.prefab, -1, -1);
		Run ("drag 150 250 -150 250", "wait 0.3");
		Assert.Equal ("1", Text ("Score"));
		Arrow arrow = Object.FindObjectsOfType<Arrow> ().Single ();
		// The arrow that struck carries no Rigidbody. The drag toward 150 -50 misses and costs a
		// life within 1 s, and an arrow from a new shot has a Rigidbody while it flies.
		Assert.Null (arrow.GetComponent<Rigidbody> ());
		Run ("drag 150 250 150 -50", "wait 1");
		Assert.Equal ("2", game.LivesCount.text);
		Run ("drag 150 250 -150 250");
		Assert.Contains (Object.FindObjectsOfType<Arrow> (), a => a.GetComponent<Rigidbody> () != null);
	}

	[Fact]
	public void PowerUpsRiseFromTheBottomEveryFewSecondsAndLeaveAboveTheView () {
		Round ();
		// With the seed of 1, 11 seconds of play is enough for at least one power-up to exist.
		Run ("wait 11");
		PowerUp p = Object.FindObjectsOfType<PowerUp> ().First ();
		float y = p.transform.position.y;
		Run ("wait 0.5");
		Assert.True (p.transform.position.y > y);
		// At y 6.99 the power-up must be destroyed within 0.1 s. The check p == null relies on
		// Unity's destroyed-object equality.
		p.transform.position = new Vector3 (0, 6.99f);
		Run ("wait 0.1");
		Assert.True (p == null);
	}

	[Fact]
	public void TheClockTicksOnlyWhilePlayingAndEndsTheRoundAtZero () {
		Round ();
		// After 3 s the clock reads 01:57. It still reads 01:57 after 2 s paused, and again after
		// the pause panel's Restart followed by 3.4 s.
		Run ("wait 3");
		Assert.Equal ("01:57", Text ("Limit"));
		Run ("tap 1220 660", "wait 2", "click Pause CloseMenu", "wait 0.4");
		Assert.Equal ("01:57", Text ("Limit"));
		Run ("tap 1220 660", "click Pause Restart", "wait 3.4");
		Assert.Equal ("01:57", Text ("Limit"));
		// Setting limit to 1 reaches zero one second later, which sets GameOver and shows 00:00.
		game.limit = 1;
		Run ("wait 1");
		Assert.Equal ((GameState.GameOver, "00:00"), (game.gamestate, Text ("Limit")));
	}

	[Fact]
	public void GameOverSavesTheBestAndItsScreenSendsItAndShowsThePopup () {
		Round ();
		// Scoring 1 against no saved best makes 1 the new highscore and switches the background
		// music to GameOverRR.
		Tap (Spawn<BirdFly> (game.prefab, 3, 1));
		LoseAllLives ();
		Assert.True (UI ("GameOver").activeSelf && UI ("GameOver").transform.Find ("SaveMeImg").gameObject.activeSelf);
		Assert.Equal ((1, game.GameOverRR), (PlayerPrefs.GetInt ("highscore"), game.BgMusic.clip));
		// GameOverScreen swaps SaveMeImg for GameOverImg, opens the best-score popup and sends 1
		// to the leaderboard and the score1 achievement. Pressing it again after closing the popup
		// keeps the popup closed.
		Run ("click GameOver GameOverScreen");
		AnimationManager panel = UI ("GameOver").GetComponent<AnimationManager> ();
		Assert.True (panel.GameOverImg.activeSelf && !panel.SaveMeImg.activeSelf && panel.HighScorePopUp.activeSelf);
		Assert.Equal (1, PlayGameServices.scores [GirlGameConfigs.mee.LeaderBoardID]);
		Assert.Contains ("com.example.duckhunt.score1", PlayGameServices.achievements);
		Run ("click GameOver CloseHighScorePopUp", "click GameOver GameOverScreen");
		Assert.False (panel.HighScorePopUp.activeSelf);
	}

	[Fact]
	public void SaveMeResumesTheRoundWithItsScoreOnlyForAWatchedVideo () {
		Round ();
		Tap (Spawn<BirdFly> (game.prefab, 3, 1));
		LoseAllLives ();
		// A watched save-me video resumes the round with score 1 and hides GameOver. The callback
		// with false only logs Not rewarded.
		Run ("click Camera SaveMeVideo", "wait 0.5");
		Assert.Equal ((GameState.Playing, "1", false), (game.gamestate, Text ("Score"), UI ("GameOver").activeSelf));
		Run ("click Services VideoWatchedCallBacks false");
		Assert.Contains ("Not rewarded", log.ToString ());
	}

	[Fact]
	public void RestartStartsANewRoundAndHomeReloadsTheGameKeepingTheServices () {
		Round ();
		Tap (Spawn<BirdFly> (game.prefab, 3, 1));
		LoseAllLives ();
		// Restart from game over starts a fresh round at score 0.
		Run ("click GameOver Restart", "wait 0.4");
		Assert.Equal ((GameState.Playing, "0", false), (game.gamestate, Text ("Score"), UI ("GameOver").activeSelf));
		// Home, opened from the pause button at 1220 660, must reload into the map state with
		// timeScale 1. GirlGameConfigs.mee must still be the same object afterwards.
		GirlGameConfigs services = GirlGameConfigs.mee;
		Run ("tap 1220 660", "click Pause Home", "wait 0.5");
		Assert.Equal ((GameState.map, 1f), (game.gamestate, Time.timeScale));
		Assert.True (UI ("MainMenu").activeSelf && services == GirlGameConfigs.mee && services != null);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	public void ThePauseButtonStopsTimeInEitherModeAndClosingThePanelResumes (int bow) {
		// Runs in tap mode (0) and bow mode (1). The same tap at 1220 660 must pause with
		// timeScale 0 in both.
		Round (bow);
		Run ("tap 1220 660");
		Assert.Equal ((GameState.Pause, 0f, true), (game.gamestate, Time.timeScale, UI ("Pause").activeSelf));
		Run ("click Pause CloseMenu", "wait 0.4");
		Assert.Equal ((GameState.Playing, 1f, false), (game.gamestate, Time.timeScale, UI ("Pause").activeSelf));
	}

	[Fact]
	public void SettingsTurnMusicSoundAndModeOffAndOnAndClose () {
		Begin (("Tut", 4));
		// Music and sound off set both volumes and both prefs to 0, and the Settings toggle set to
		// false stores Bow 1. The menu and in-game images are checked across the two asserts.
		Run ("click MainMenu Settings", "click Camera MusicStateFunc", "click Camera SoundStateFunc", "click Settings ModeToggel false");
		Assert.Equal ((0f, 0f, "music_off", "sound_off"), (game.BgMusic.volume, game.ClickSounds.volume, game.InGameMusicImg.sprite.name, game.SoundsImg.sprite.name));
		Assert.Equal ((0, 0, 1), (PlayerPrefs.GetInt ("MusicState"), PlayerPrefs.GetInt ("SoundState"), PlayerPrefs.GetInt ("Bow")));
		Run ("click Camera MusicStateFunc", "click Camera SoundStateFunc");
		Assert.Equal ((1f, 1f, "music_on", "sound_on"), (game.BgMusic.volume, game.ClickSounds.volume, game.MusicImg.sprite.name, game.InGameSoundImg.sprite.name));
		// Key X must close the Settings panel within 0.4 s.
		Run ("key X", "wait 0.4");
		Assert.False (UI ("Settings").activeSelf);
	}

	[Fact]
	public void StoreItemsAndNoAdsAskBillingWhichAnswersUnpaid () {
		Begin (("Tut", 4));
		Run ("click Camera StoreBtn");
		Assert.True (UI ("Store").activeSelf);
		// Splitting on a phrase gives one more piece than there are occurrences, so 5 answers give
		// 6 pieces. Lives stay 3 and NoAdsDone stays unset.
		Run ("click Store StoreItem1", "click Store StoreItem2", "click Store StoreItem3", "click Store StoreItem4", "click Camera NoAddsBtn");
		Assert.Equal (5, log.ToString ().Split ("not paid").Length - 1);
		Assert.Equal ((3, ""), (PlayerPrefs.GetInt ("Lives"), PlayerPrefs.GetString (GirlGameConfigs.NoAdsDone, "")));
	}

	[Fact]
	public void AdsShowBetweenTheirCallbacks () {
		Begin (("Tut", 4));
		Run ("click MainMenu pointerDown", "wait 0.4");
		string l = log.ToString ();
		// A missing ad or end marker leaves -1, which breaks the ordered chain, so the assert
		// fails unless the ad is logged between its two markers.
		int start = l.IndexOf ("showRotationAds_Start=ingame"), ad = l.IndexOf ("Ad shown", start), end = l.IndexOf ("showRotationAds_End = ingame");
		Assert.True (start >= 0 && start < ad && ad < end);
	}

	[Fact]
	public void LeaderboardAndAchievementsShowWhatWasSent () {
		// With a best of 30 and a scoreless round, the leaderboard shows 30, and the achievement
		// list names score1 and score25.
		Begin (("Tut", 4), ("highscore", 30));
		Run ("click MainMenu pointerDown", "wait 0.4");
		LoseAllLives ();
		Run ("click GameOver GameOverScreen", "click Camera LeaderBoardBtn", "click Camera AchievementsBtn");
		Assert.Contains ("leaderboard com.example.duckhunt.bestscore: best 30", log.ToString ());
		Assert.Contains ("achievements: com.example.duckhunt.score1, com.example.duckhunt.score25\n", log.ToString ());
	}

	[Fact]
	public void MoreGamesOpensThePublishersPage () {
		Begin ();
		Run ("click Camera MoreGamesBtn");
		// Only the prefix of the store link is checked, not the developer id.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=", log.ToString ());
	}

	[Fact]
	public void ShareStartsATextIntentWithTheStoreLinkTheFacebookOneForItsPackage () {
		Begin ();
		Run ("click MainMenu ShareBtn");
		// The logged intent must match exactly, including action, type, subject and link. The
		// second share adds the package for the same text intent.
		Assert.Contains ("Device: startActivity android.content.Intent setAction(android.intent.action.SEND) setType(text/plain) putExtra(android.intent.extra.SUBJECT, Duck Hunt) putExtra(android.intent.extra.TEXT, https://play.google.com/store/apps/details?id=com.example.duckhunt)", log.ToString ());
		Run ("click MainMenu FBShareBtn");
		Assert.Contains ("setType(text/plain) setPackage(com.facebook.katana) putExtra", log.ToString ());
	}

	[Fact]
	public void PromoCodeActivatesOnceRejectsOthersAndThePlaceholderUnlocksTheLevels () {
		Begin ();
		// The first yes activates, the second reports the code already used and no is invalid. The
		// log order is checked with IndexOf.
		Run ("click Services onPromoCodeCallBack yes", "click Services onPromoCodeCallBack yes", "click Services onPromoCodeCallBack no");
		string l = log.ToString ();
		Assert.True (l.IndexOf ("Successfully Promo Code activated") < l.IndexOf ("Promo Code already used") && l.Contains ("Promo Code Invalid"));
		Run ("click Services onPromoCodeCallBack PROMO_CODE_PLACEHOLDER");
		Assert.Equal (550, PlayerPrefs.GetInt ("UnlockedL"));
	}

	[Fact]
	public void DucksWalkAndTurnTheCameraFitsTheWidthAndTheServicesOutliveAReload () {
		Begin ();
		// The orthographic size must be 3.6 to three decimals.
		Assert.Equal (3.6f, Camera.main.orthographicSize, 3);
		duck walker = Object.FindObjectsOfType<duck> () [0];
		float scale = walker.transform.localScale.x;
		// The duck keeps its facing for 3.9 s and has flipped by 4.1 s. One second later its x
		// lies between -3.5 and -2.5.
		Run ("wait 3.9");
		Assert.Equal (scale, walker.transform.localScale.x);
		Run ("wait 0.2");
		Assert.Equal (-scale, walker.transform.localScale.x);
		Run ("wait 1");
		Assert.InRange (walker.transform.position.x, -3.5f, -2.5f);
		GirlGameConfigs services = GirlGameConfigs.mee;
		// Loading scene 1 destroys the duck, while GirlGameConfigs.mee stays the same active
		// object.
		UnityEngine.SceneManagement.SceneManager.LoadScene (1);
		Run ("wait 0.02");
		Assert.True (walker == null && services == GirlGameConfigs.mee && services.gameObject.activeInHierarchy);
	}
}
