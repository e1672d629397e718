/*
 * Plays the game from the player's side. Each test calls Start, which resets the engine and the
 * script statics and loads a scene, and then drives it with Run's text commands: click, wait
 * seconds, key and answer. Waits move game time forward, so many asserts rest on how long fades,
 * loads and win screens take. Prefs are set right after Start and before the first wait, and the
 * screens then read them. Results are checked through scene names, objects found by name,
 * PlayerPrefs and the console text in Said.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One test a job of the game, played through the example's scenes and commands.
public class JobsTests : Play {
	[Fact]
	public void SplashFadesAwayThenInAndOpensWorldSelect() {
		Start("SplashScreen");
		// After one second the analytics session line is logged and the fade-in overlay is partly
		// faded, with alpha between 0.7 and 0.99.
		Run("wait 1");
		Assert.Contains("Flurry: session started", Said);
		Assert.Null(GameObject.Find("GameCenter"));
		Assert.InRange(Find<GUITexture>("FadeScreenOn(Clone)").color.a, 0.7f, 0.99f);
		// Twelve seconds in, the fade-in clone is gone and the fade-out clone is mid-fade; three
		// seconds later world select is loaded, so changing either fade length moves these
		// windows.
		Run("wait 11");
		Assert.Null(GameObject.Find("FadeScreenOn(Clone)"));
		Assert.InRange(Find<GUITexture>("FadeScreenOff(Clone)").color.a, 0.3f, 0.7f);
		Run("wait 3");
		Assert.Equal("WorldSelect", Application.loadedLevelName);
	}

	[Fact]
	public void WorldsOpenInTurnAndShowTheirStars() {
		Start("WorldSelect");
		// A stored 2 shows only a world's Star1 and a 1 only its Star2; an unset world shows
		// neither. Worlds 1 and 2 being set opens world 3 and leaves world 4 locked with no label.
		PlayerPrefs.SetInt("IsWorldAchieved1", 2);
		PlayerPrefs.SetInt("IsWorldAchieved2", 1);
		Run("wait 0.1");
		Assert.Equal("Button", Find<GUITexture>("World3").texture.name);
		Assert.Equal("ButtonLevelSelectLock", Find<GUITexture>("World4").texture.name);
		Assert.Null(GameObject.Find("World4Label"));
		Assert.Equal(new[] { true, false, false, true, false, false }, new[] { "World1Star1", "World1Star2", "World2Star1", "World2Star2", "World3Star1", "World3Star2" }.Select(star => GameObject.Find(star) != null));
		// A click on a locked world still leaves world select a second later; a click on world 2
		// plays its sound at once and loads level select after a second.
		Run("click World4", "wait 1");
		Assert.Equal("WorldSelect", Application.loadedLevelName);
		Run("click World2");
		Assert.True(Find<AudioSource>("World2").isPlaying);
		Run("wait 1");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(2, MainSingleton.GetSingleton().GetCurrentWorld());
	}

	[Fact]
	public void LevelsOpenInTurnAndLoadTheirScene() {
		Start("LevelSelect");
		// Level 1 set to 1 shows Star2 but not Star1, opens level 2 and leaves level 3 locked.
		PlayerPrefs.SetInt("IsLevelAchieved0_1", 1);
		Run("wait 0.1");
		Assert.Null(GameObject.Find("Level1Star1"));
		Assert.NotNull(GameObject.Find("Level1Star2"));
		Assert.Equal("Button", Find<GUITexture>("Level2").texture.name);
		Assert.Equal("ButtonLevelSelectLock", Find<GUITexture>("Level3").texture.name);
		Assert.Null(GameObject.Find("Level3Label"));
		// A locked level ignores the click even after five seconds; an open one starts a fade-out
		// at once and its scene loads after 4.5 seconds, the delay ToLevel1_1 also waits.
		Run("click Level3", "wait 5");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Run("click Level2");
		Assert.NotNull(GameObject.Find("FadeScreenOff(Clone)"));
		Run("wait 4.5");
		Assert.Equal("Level1_2", Application.loadedLevelName);
		Assert.Equal(2, MainSingleton.GetSingleton().GetCurrentLevel());
	}

	[Fact]
	public void BackGoesUpAScreenAndEscapeOnWorldsQuits() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// Back and escape step up one screen each: level to level select with level reset to 0,
		// then world select with world reset to 0, and only an escape on world select requests a
		// quit.
		Run("click BackButton");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(0, MainSingleton.GetSingleton().GetCurrentLevel());
		Run("click Level1", "wait 4.5", "key Escape");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Run("key Escape");
		Assert.Equal("WorldSelect", Application.loadedLevelName);
		Assert.Equal(0, MainSingleton.GetSingleton().GetCurrentWorld());
		Assert.False(Application.quitRequested);
		Run("key Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RemovingTheBadElementsWinsGoldThenUnlocksNext() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// The two bad elements go in different ways: BadClick is destroyed, while BadSmoke stays
		// to play its particles but loses its collider and has its renderer hidden, along with
		// Smoke's.
		Run("click BadClick", "click BadSmoke");
		Assert.Null(GameObject.Find("BadClick"));
		Assert.True(Find<ParticleSystem>("BadSmoke").isPlaying);
		Assert.Null(Find<Collider>("BadSmoke"));
		Assert.False(Find<Renderer>("BadSmoke").enabled || Find<Renderer>("Smoke").enabled);
		// A win inside the gold time stores 2 for the level and sets the first-gold flag; the win
		// screen comes two seconds later.
		Run("wait 4.5");
		Assert.Equal(2, PlayerPrefs.GetInt("IsLevelAchieved1_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("first_gold_star"));
		Run("wait 2");
		// The star is held so that its fade, scale and sound can be read later, and the time text
		// must not change once the level is won.
		GameObject star = GameObject.Find("GoldStar(Clone)");
		Assert.Equal("NextLock", Find<GUITexture>("NextButton(Clone)").texture.name);
		string time = Find<GUIText>("Time").text;
		Run("wait 3.5");
		Assert.Equal(time, Find<GUIText>("Time").text);
		// Next unlocks only 3.5 seconds into the win screen.
		Assert.Equal("NextUnlock", Find<GUITexture>("NextButton(Clone)").texture.name);
		Assert.Null(GameObject.Find("BadPushed"));
		Assert.InRange(star.GetComponent<GUITexture>().color.a, 0.4f, 0.6f);
		Assert.InRange(star.transform.localScale.x, 0.34f, 0.35f);
		Assert.True(star.GetComponent<AudioSource>().isPlaying);
		// The retried win comes after a three-second wait and earns silver, yet the stored 2 is
		// not lowered.
		Run("click RetryButton", "wait 3", "click BadClick", "click BadSmoke", "wait 6");
		Assert.NotNull(GameObject.Find("SilverStar(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("IsLevelAchieved1_1"));
	}

	[Fact]
	public void ALateWinIsSilverOneAt99SecondsIsPreciseAndAnUnclickableElementStays() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// The unclickable good element logs its message and stays; the 96-second wait puts the win
		// near 99 seconds.
		Run("click GoodRest", "wait 96");
		Assert.Contains("Objet non clicable", Said);
		Assert.NotNull(GameObject.Find("GoodRest"));
		Run("click BadClick", "click BadSmoke", "wait 3.5");
		// A win this late stores 1 for silver, sets the precise-time flag and leaves first gold
		// unset.
		Assert.Equal(1, PlayerPrefs.GetInt("IsLevelAchieved1_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("precise_time"));
		Assert.Equal(0, PlayerPrefs.GetInt("first_gold_star"));
		Run("wait 2");
		Assert.NotNull(GameObject.Find("SilverStar(Clone)"));
	}

	[Fact]
	public void RemovingAGoodElementReloadsTheLevelAndPast20LossesIsReported() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// Each round loses by removing a good element. Six seconds later the level has reloaded,
		// the loss is cleared and BadClick is back. king_loser stays 0 through twenty losses and
		// is 1 on the twenty-first, so the count outlives reloads.
		for (int loss = 1; loss <= 21; loss++) {
			Run("click BadClick", "click GoodClick");
			Assert.True(MainSingleton.GetSingleton().HasLose());
			Run("wait 6");
			Assert.Equal("Level1_1", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("BadClick"));
			Assert.False(MainSingleton.GetSingleton().HasLose());
			Assert.Equal(loss > 20 ? 1 : 0, PlayerPrefs.GetInt("king_loser"));
		}
	}

	[Fact]
	public void TheTimerCountsAndGreysPastTheGoldTime() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		Run("wait 1");
		GUIText time = Find<GUIText>("Time");
		// One second in, the time shows one decimal and the tint's red is 0.915; past the gold
		// time, at five seconds, it is 0.6. The floats are compared exactly.
		Assert.Matches(@"^1\.\d$", time.text);
		Assert.Equal(0.915f, time.material.GetColor("_TintColor").r);
		Run("wait 4");
		Assert.Equal(0.6f, time.material.GetColor("_TintColor").r);
	}

	[Fact]
	public void RetryReloadsTheLevelAndCountsATry() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// Retry reloads at once and brings back the removed BadClick. The count reads 2 after one
		// retry, so the first play counts too.
		Run("click BadClick", "click RetryButton", "wait 0.1");
		Assert.NotNull(GameObject.Find("BadClick"));
		Assert.Equal(2, MainSingleton.GetSingleton().GetNbRetry());
	}

	[Fact]
	public void NextAfterTheLastLevelGoesToWorldSelect() {
		Start("WorldSelect");
		// Level 8 marked opens level 9, and level 9 marked unlocks its Next.
		PlayerPrefs.SetInt("IsLevelAchieved1_8", 1);
		PlayerPrefs.SetInt("IsLevelAchieved1_9", 1);
		Run("click World1", "wait 1", "click Level9", "wait 4.5", "click NextButton", "wait 0.1");
		Assert.Equal("WorldSelect", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedNextSpendsACreditOnOuiThenGoesOn() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// With one credit, a locked Next asks to skip the level. Oui spends the credit and stores
		// 3 for the level, which unlocks Next.
		PlayerPrefs.SetInt("UnlockCredits", 1);
		Run("click NextButton");
		Assert.Contains("Alert: Passer le niveau", Said);
		Run("answer Oui");
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockCredits"));
		Assert.Equal(3, PlayerPrefs.GetInt("IsLevelAchieved1_1"));
		Run("click NextButton", "wait 0.1");
		Assert.Equal("Level1_2", Application.loadedLevelName);
		Assert.Equal(2, MainSingleton.GetSingleton().GetCurrentLevel());
	}

	[Fact]
	public void WithoutCreditNextDoesNothingAndEverySeventhTryAsks() {
		Start("WorldSelect");
		Run(ToLevel1_1);
		// Without credits a locked Next stays on the level. With credits, five retries raise no
		// dialog and the sixth does, the seventh try counting the first play.
		Run("click NextButton", "wait 0.1");
		Assert.Equal("Level1_1", Application.loadedLevelName);
		PlayerPrefs.SetInt("UnlockCredits", 2);
		for (int i = 0; i < 5; i++) {
			Run("click RetryButton", "wait 0.1");
		}
		Assert.DoesNotContain("Alert", Said);
		Run("click RetryButton", "wait 0.1");
		Assert.Contains("Alert: Passer le niveau", Said);
	}

	[Fact]
	public void DeleteSaveAsksAndClearsOnlyOnYes() {
		Start("WorldSelect");
		PlayerPrefs.SetInt("IsLevelAchieved1_1", 2);
		PlayerPrefs.SetInt("IsWorldAchieved1", 2);
		Run("wait 0.1");
		Assert.Equal("Choose a world", Find<TextMesh>("Title").text);
		Run("click DeleteSave");
		Assert.Contains("Alert: Delete Save", Said);
		// No keeps the save. Yes clears the level and world results, and the world's star is gone
		// once the screen updates.
		Run("answer No");
		Assert.Equal(2, PlayerPrefs.GetInt("IsLevelAchieved1_1"));
		Run("click DeleteSave", "answer Yes", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("IsLevelAchieved1_1") + PlayerPrefs.GetInt("IsWorldAchieved1"));
		Assert.Null(GameObject.Find("World1Star1"));
	}

	[Fact]
	public void OnAFrenchSystemLabelsAndDialogsAreFrench() {
		CultureInfo before = CultureInfo.CurrentUICulture;
		// Texts follow CurrentUICulture, so it is set before Start and restored in finally to keep
		// the other tests' texts English.
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		try {
			Start("WorldSelect");
			PlayerPrefs.SetInt("IsLevelAchieved1_1", 2);
			Run("wait 0.1", "click DeleteSave", "answer Oui");
			Assert.Equal("Choisis un monde", Find<TextMesh>("Title").text);
			Assert.Contains("Alert: Supprimer Sauvegarde", Said);
			Assert.Equal(0, PlayerPrefs.GetInt("IsLevelAchieved1_1"));
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
	}

	[Fact]
	public void TheBannerShowsOncePerRunAndAnInterstitialEveryThirdLevelLoad() {
		Start("WorldSelect");
		// Going to level select and back before the level loads screens twice, yet only one banner
		// line is logged.
		Run("click World1", "wait 1", "click BackButton", "wait 0.1");
		Run(ToLevel1_1);
		Assert.Single(Regex.Matches(Said, "AdMob: banner"));
		// Counting entry as the first level load, the third load (second retry) requests an
		// interstitial and the sixth shows it.
		Run("click RetryButton", "wait 0.1");
		Assert.DoesNotContain("interstitial", Said);
		Run("click RetryButton", "wait 0.1");
		Assert.Contains("AdMob: interstitial requested", Said);
		Run("click RetryButton", "wait 0.1", "click RetryButton", "wait 0.1");
		Assert.DoesNotContain("interstitial shown", Said);
		Run("click RetryButton", "wait 0.1");
		Assert.Contains("AdMob: interstitial shown", Said);
	}

	[Fact]
	public void NoAdsStopsBannerAndInterstitials() {
		Start("WorldSelect");
		// NoAds set before entering the level stops every ad line, banner and interstitial, across
		// two retries.
		PlayerPrefs.SetInt("NoAds", 1);
		Run(ToLevel1_1);
		Run("click RetryButton", "wait 0.1", "click RetryButton", "wait 0.1");
		Assert.DoesNotContain("AdMob", Said);
	}

	[Fact]
	public void NoAdsOpensThePremiumStorePageAndRestoreFindsIt() {
		Start("WorldSelect");
		// Restore must finish without an exception being logged.
		Run("click NoAds", "click RestorePurchase");
		Assert.Contains("OpenURL market://details?id=com.elletro.rescuemepremium", Said);
		Assert.DoesNotContain("Exception", Said);
	}

	[Fact]
	public void ALevelTakesItsWorldsColour() {
		Start("WorldSelect");
		// World 1 set to 1 opens world 2; its first level loads as Level2_1 and the camera takes
		// world 2's colour, checked on red.
		PlayerPrefs.SetInt("IsWorldAchieved1", 1);
		Run("click World2", "wait 1", "click Level1", "wait 4.5");
		Assert.Equal("Level2_1", Application.loadedLevelName);
		Assert.Equal(0.89411765f, Camera.main.backgroundColor.r);
	}

	[Fact]
	public void FpsShowsTheAverageAndTurnsOffWithoutAGUIText() {
		Start("Level1_1");
		// The text is the average frame rate with two decimals, which is exactly 60 here.
		Run("wait 0.6");
		Assert.Equal("60.00", Find<GUIText>("FPS").text);
		// An FPSDisplay on an object with no GUIText disables itself on its first update.
		FPSDisplay alone = new GameObject("Alone").AddComponent<FPSDisplay>();
		Run("wait 0.1");
		Assert.False(alone.enabled);
	}

	[Fact]
	public void TheTutorialTurnsAwayOnAClickOrOnAPhoneATouch() {
		Start("Level1_1");
		// A click starts the tutorial turning, with negative z five seconds later, and two seconds
		// after that it is gone.
		Run("click GoodRest", "wait 5");
		Assert.True(GameObject.Find("Tuto").transform.rotation.z < 0);
		Run("wait 2");
		Assert.Null(GameObject.Find("Tuto"));

		Start("Level1_2");
		// On a handheld, a touch removes the element and the tutorial leaves within two seconds.
		SystemInfo.deviceType = DeviceType.Handheld;
		Run("click BadClick", "wait 1");
		Assert.Null(GameObject.Find("BadClick"));
		Assert.NotNull(GameObject.Find("Tuto"));
		Run("wait 1");
		Assert.Null(GameObject.Find("Tuto"));
	}

	[Fact]
	public void GuiEffectsBlinkKeepTheirRatioAndOrientation() {
		Start("WorldSelect");
		Run("wait 0.1");
		// The hint blinks between reads within 0.2 to 0.5, and DeleteSave keeps a y scale of 0.075
		// to three decimals.
		float alpha = Find<GUITexture>("Hint").color.a;
		Run("wait 0.2");
		Assert.InRange(Find<GUITexture>("Hint").color.a, 0.2f, 0.5f);
		Assert.NotEqual(alpha, Find<GUITexture>("Hint").color.a);
		Assert.Equal(0.075f, GameObject.Find("DeleteSave").transform.localScale.y, 3);

		Start("Level1_1");
		Run("wait 0.1");
		// A 30-degree turn is undone by the next update; w of 1 is the identity quaternion.
		GameObject.Find("GoodRest").transform.Rotate(new Vector3(0, 0, 1), 30);
		Run("wait 0.1");
		Assert.Equal(1, GameObject.Find("GoodRest").transform.rotation.w);
	}

	[Fact]
	public void PushesMoveTheirElementsAndAnInitialPushNeedsARigidbody() {
		Start("Level1_1");
		// Half a second in, both pushes have moved their elements into these x ranges. A lone
		// AddInitialForce with no Rigidbody logs the script error.
		Run("wait 0.5");
		Assert.InRange(GameObject.Find("BadPushed").transform.position.x, 2.9f, 3.1f);
		Assert.InRange(GameObject.Find("BadDrawn").transform.position.x, 4.25f, 4.3f);
		new GameObject("Loose").AddComponent<AddInitialForce>();
		Run("wait 0.1");
		Assert.Contains("Script Error : No rigidBody", Said);
	}
}
