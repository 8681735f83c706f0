/*
 * Pins the rules the job tests rest on, using the same Play harness: a 5000-life count, difficulty
 * steps over time, each power-up's effect and how long a freeze lasts, best-score saving, and the
 * lives or ad removal that purchases grant. Each test starts fresh through Begin or Round.
 */
using Prime31;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play {

	[Fact]
	public void FromFiveThousandLivesTheCountIsBlankAndMissesCostNothing () {
		Round (lives: 5000);
		Assert.Equal ("", game.LivesCount.text);
		for (int i = 0; i < 4; i++) {
			Miss ();
		}
		Assert.Equal ((GameState.Playing, ""), (game.gamestate, game.LivesCount.text));
	}

	[Fact]
	public void TouchModeGetsHarderAfterFifteenAndThirtySeconds () {
		Round ();
		// Limit 1000 keeps the clock from ending the round. The mode is Easy at 15 s, Medium by 16
		// s and Hard by 31 s.
		game.limit = 1000;
		Run ("wait 15");
		Assert.Equal (GameMode.Easy, game.gameMode);
		Run ("wait 1");
		Assert.Equal (GameMode.Medium, game.gameMode);
		Run ("wait 15");
		Assert.Equal (GameMode.Hard, game.gameMode);
	}

	[Theory]
	[InlineData (PowerupType.timer, GameState.Playing, 150)]
	[InlineData (PowerupType.freeze, GameState.Freeze, 120)]
	[InlineData (PowerupType.bomb, GameState.GameOver, 120)]
	public void EachPowerUpHasItsEffectWhenTapped (PowerupType type, GameState state, int limit) {
		Round ();
		// A round starts with limit 120. A timer raises it to 150, a freeze holds 120 in the
		// Freeze state, a bomb ends the game, and each power-up is destroyed when tapped.
		PowerUp p = PowerUp (type, -1, -1.2f);
		Tap (p);
		Assert.Equal ((state, limit), (game.gamestate, game.limit));
		Assert.True (p == null);
	}

	[Theory]
	[InlineData (0, 2)]
	[InlineData (1, 4)]
	public void AFreezeStopsThePlayAndTheClockForTwoSecondsOrFourWithTheBow (int bow, float seconds) {
		Round (bow);
		PowerUp p = PowerUp (PowerupType.freeze, -1, -1.2f);
		if (bow == 0) {
			Tap (p);
		} else {
			Run ("drag 150 250 -150 250");
		}
		// The waits stop 0.1 s before the freeze ends, for example 0.2 + 1.7 = 1.9 s of a 2 s
		// freeze, and the next 0.4 s passes its end.
		Run ("wait 0.2", $"wait {seconds - 0.3}");
		Assert.Equal ((GameState.Freeze, 120), (game.gamestate, game.limit));
		Run ("wait 0.4");
		Assert.Equal (GameState.Playing, game.gamestate);
	}

	[Fact]
	public void TheLastLifeLostDuringAFreezeEndsTheGame () {
		Round (lives: 1);
		Tap (PowerUp (PowerupType.freeze, -1, -1.2f));
		Miss ();
		Run ("wait 2.5");
		Assert.Equal (GameState.GameOver, game.gamestate);
	}

	[Fact]
	public void ACloneShotSplitsTheArrow () {
		Round (bow: 1);
		// With a clone power-up in place, one shot must leave two arrows whose tips both have ai
		// set.
		PowerUp (PowerupType.Clone, -1, -1.2f);
		Run ("drag 150 250 -150 250", "wait 0.2");
		Arrow[] arrows = Object.FindObjectsOfType<Arrow> ();
		Assert.Equal (2, arrows.Length);
		Assert.All (arrows, a => Assert.True (a.transform.GetChild (0).GetComponent<ArrowTip> ().ai));
		Assert.Equal (GameState.Playing, game.gamestate);
	}

	[Fact]
	public void OnlyABetterScoreIsSavedAndShowsTheBestScorePopup () {
		// A saved best of 2 against a round of 1 keeps highscore at 2, leaves HighScoreBool false
		// and shows no popup.
		Begin (("Tut", 4), ("highscore", 2));
		Run ("click MainMenu pointerDown", "wait 0.4");
		Tap (Spawn<BirdFly> (game.prefab, 3, 1));
		LoseAllLives ();
		Run ("click GameOver GameOverScreen");
		Assert.Equal ((2, false), (PlayerPrefs.GetInt ("highscore"), game.HighScoreBool));
		Assert.False (UI ("GameOver").GetComponent<AnimationManager> ().HighScorePopUp.activeSelf);
	}

	[Theory]
	[InlineData (1, 13)]
	[InlineData (2, 28)]
	[InlineData (3, 5003)]
	public void APaidPurchaseGrantsItsLives (int sku, int lives) {
		// Starting from 3 lives, sku 1 gives 13, sku 2 gives 28 and sku 3 gives 5003, which are
		// +10, +25 and +5000.
		Begin (("Tut", 4));
		GoogleIABManager.purchaseSucceededEvent (new GooglePurchase { productId = GirlGameConfigs.mee.skus [sku] });
		Assert.Equal (lives, PlayerPrefs.GetInt ("Lives"));
	}

	[Fact]
	public void APaidNoAdsPurchaseEndsTheAdsForLaterStartsToo () {
		Begin (("Tut", 4));
		GoogleIABManager.purchaseSucceededEvent (new GooglePurchase { productId = GirlGameConfigs.mee.skus [0] });
		Restart ();
		// The log is cleared after Restart, so only the new round's output is searched for an ad.
		log.GetStringBuilder ().Clear ();
		Run ("click MainMenu pointerDown", "wait 0.4");
		Assert.DoesNotContain ("Ad shown", log.ToString ());
	}
}
