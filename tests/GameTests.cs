/*
 * Tests the game scripts by hand, one behaviour per test, much as Program does. Each test builds
 * the scene objects it needs with Make, Panel and Thing, and wires them as a scene would. It then
 * sends the engine's messages itself, through SendMessage and Time.Tick. It checks the results in
 * PlayerPrefs, in objects' active flags and in the counters that AdmobAd, GoogleAnalytics and
 * Application keep. All of that state is static, so the constructor clears it before each test,
 * and parallel runs are turned off.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.Balls.Ball;
using Xunit;

// The stand-ins keep static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	// Each test starts from an empty scene, a fresh install and a fresh ad service.
	public GameTests ()
	{
		foreach (GameObject g in GameObject.live.ToArray ())
			Object.Destroy (g);
		PlayerPrefs.DeleteAll ();
		// Pause and game-over tests leave the scale at 0. That would make deltaTime 0 and freeze
		// every later frame-driven check.
		Time.timeScale = 1f;
		// A fresh instance starts with its shown count at 0 and ads enabled, which TestUnlockAll
		// turns off.
		AdmobAd.instance = new AdmobAd ();
		// ShowUnityAd pays only once a script's Start has initialized the service, so each test
		// starts uninitialized.
		Advertisement.isInitialized = false;
		Advertisement.viewerResult = ShowResult.Finished;
		CF2Input.heldKeys.Clear ();
		LevelSelection.lev = false;
	}

	// A scene object holding one component.
	static T Make<T> () where T : Component, new()
	{
		// Naming the object after the type gives, for example, "Collider" or "Transform". Tests
		// never look these up by name.
		return new GameObject (typeof (T).Name).AddComponent<T> ();
	}

	static GameObject Panel (bool active = true)
	{
		// Every panel is named "panel", so GameObject.Find can't tell panels apart. Tests hold
		// references to them instead.
		GameObject panel = new GameObject ("panel");
		panel.SetActive (active);
		return panel;
	}

	// Something the ball can touch.
	static Collider Thing (string tag)
	{
		// The object stays at the origin unless a test moves it. A collider counts as the point at
		// its object's position, so a test places a box or trigger just by setting the position.
		Collider thing = Make<Collider> ();
		thing.gameObject.tag = tag;
		return thing;
	}

	// The main menu as its scene wires it.
	static InterstitialAd Menu ()
	{
		// Start is not sent here, because it reads saved prefs. A test sets the prefs first and
		// then sends Start itself.
		InterstitialAd menu = Make<InterstitialAd> ();
		menu.GameAd = new[] { Panel (false), Panel (false) };
		menu.soundOn = Panel ();
		menu.soundOff = Panel ();
		menu.LoadingImage = Panel (false);
		menu.controls = new[] { Panel (), Panel (), Panel () };
		menu.Coins = Make<Text> ();
		return menu;
	}

	// The ball shop as its scene wires it, started, with ball 0 shown.
	static BallSelection Shop ()
	{
		// Prices are indexed by ball number. Ball 0 is free, and ball 1 costs 500.
		BallSelection shop = Make<BallSelection> ();
		shop.Ball = new GameObject[11];
		for (int i = 0; i < 11; i++)
			shop.Ball [i] = Panel (i == 0);
		shop.BallPrice = new[] { 0, 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000 };
		shop.BuyBtn = Make<Button> ();
		shop.SelectBtn = Make<Button> ();
		shop.NotEnoughMoney = Panel (false);
		shop.PricePanel = Panel ();
		shop.loadingImage = Panel (false);
		shop.MenuPanel = Panel ();
		shop.MoneyTxt = Make<Text> ();
		shop.BallPriceText = Make<Text> ();
		shop.audio = Make<AudioSource> ();
		shop.Cylinder = Panel ();
		shop.BuyChapter = new[] { Panel (false), Panel (false), Panel (false) };
		shop.ChapterSelectionPanel = Panel ();
		shop.BallInAppPanel = Panel (false);
		shop.BallInAppPrice = Make<Text> ();
		// Start runs inside the helper, so anything it reads, such as MoneyCount, must be saved
		// before Shop is called.
		shop.gameObject.SendMessage ("Start");
		return shop;
	}

	// The level menu as its scene wires it, for the saved chapter.
	static LevelSelection LevelMenu ()
	{
		LevelSelection menu = Make<LevelSelection> ();
		menu.Levels = new GameObject[15];
		menu.Locks = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			menu.Levels [i] = Panel (false);
			menu.Locks [i] = Panel ();
		}
		menu.LoadingScreen = Panel (false);
		menu.soundOn = Panel ();
		menu.soundOff = Panel ();
		menu.levelsss = Panel (false);
		menu.mainu = Panel ();
		// Start runs here, so ChapterNo, NoOfLevelsUnlocked and LevelSelection.lev must be set
		// before LevelMenu is called.
		menu.gameObject.SendMessage ("Start");
		return menu;
	}

	// A level's ball, awake, with the main camera on a two-level rig.
	static BallUserControl Level ()
	{
		GameObject arm = Panel ();
		// This builds a chain of unnamed root, then arm, then camera. The movement tests turn
		// Camera.main.transform.parent.parent, the root.
		arm.transform.parent = Panel ().transform;
		Camera cam = Make<Camera> ();
		cam.gameObject.tag = "MainCamera";
		cam.transform.parent = arm.transform;
		GameObject ball = new GameObject ("ball");
		ball.tag = "Player";
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Ball> ();
		BallUserControl control = ball.AddComponent<BallUserControl> ();
		control.LoadingScreen = Panel (false);
		control.PausePanel = Panel (false);
		// Only Awake is sent. Tests that need frames send Update and FixedUpdate themselves.
		ball.SendMessage ("Awake");
		return control;
	}

	[Fact]
	public void BuyBallPaysWithEnoughMoneyAndShowsNotEnoughMoneyOtherwise ()
	{
		PlayerPrefs.SetInt ("MoneyCount", 600);
		BallSelection shop = Shop ();

		// BallNumber is static and 0-based, while the saved keys are 1-based. So ball 1 is
		// "IsBall2Bought?" and costs 500, leaving 600 − 500 = 100.
		BallSelection.BallNumber = 1;
		shop.BuyBall ();
		Assert.Equal (100, PlayerPrefs.GetInt ("MoneyCount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("IsBall2Bought?"));
		Assert.True (shop.audio.isPlaying);

		// Ball 2 costs 1000, more than the 100 left. Nothing is paid, the warning panel opens and
		// the menu panel closes.
		BallSelection.BallNumber = 2;
		shop.BuyBall ();
		Assert.Equal (100, PlayerPrefs.GetInt ("MoneyCount"));
		Assert.Equal (0, PlayerPrefs.GetInt ("IsBall3Bought?"));
		Assert.True (shop.NotEnoughMoney.activeSelf);
		Assert.False (shop.MenuPanel.activeSelf);
	}

	[Fact]
	public void MenuShowsOneHouseAdAfterTheDelay ()
	{
		PlayerPrefs.SetInt ("FirstTime", 1);
		InterstitialAd menu = Menu ();
		menu.gameObject.SendMessage ("Start");
		// Ticks move the clock without sending Update, so only invokes run. None is due by 0.9 s,
		// and exactly one house ad is shown by 1.1 s.
		Time.Tick (0.9f);
		Assert.DoesNotContain (menu.GameAd, ad => ad.activeSelf);
		Time.Tick (0.2f);
		Assert.Single (menu.GameAd, ad => ad.activeSelf);
	}

	[Fact]
	public void OpeningAChapterShowsTheInterstitialUnlessAdsAreOff ()
	{
		BallSelection shop = Shop ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
		shop.SelectionChapter (1);
		Assert.Equal (1, AdmobAd.instance.shown);

		// With NoAds saved, a loaded interstitial stays unshown, so the count stays at 1.
		PlayerPrefs.SetInt ("NoAds", 1);
		AdmobAd.Instance ().LoadInterstitialAd (true);
		shop.SelectionChapter (1);
		Assert.Equal (1, AdmobAd.instance.shown);
	}

	// Main menu

	[Fact]
	public void MenuStartRestoresSteeringAndSoundAndEachFrameShowsTheCoins ()
	{
		// A saved steering of 2 should leave only the third control active. A saved music of 1
		// means muted: volume 0 and the "off" icon shown.
		PlayerPrefs.SetInt ("steering", 2);
		PlayerPrefs.SetInt ("music", 1);
		InterstitialAd menu = Menu ();
		menu.gameObject.SendMessage ("Start");
		Assert.Equal (new[] { false, false, true }, System.Array.ConvertAll (menu.controls, c => c.activeSelf));
		Assert.Equal (0f, AudioListener.volume);
		Assert.False (menu.soundOn.activeSelf);
		Assert.True (menu.soundOff.activeSelf);

		PlayerPrefs.SetInt ("MoneyCount", 350);
		// Update copies the saved coin count into the text, so a change to MoneyCount shows on the
		// next frame.
		menu.gameObject.SendMessage ("Update");
		Assert.Equal ("350", menu.Coins.text);
	}

	[Fact]
	public void SteeringCyclesAndSavesTheControl ()
	{
		InterstitialAd menu = Menu ();
		// Starting from the default 0, presses go 1, 2, 0. Each press saves the value and leaves
		// just that control active.
		foreach (int steering in new[] { 1, 2, 0 }) {
			menu.Steering ();
			Assert.Equal (steering, PlayerPrefs.GetInt ("steering"));
			Assert.Single (menu.controls, c => c.activeSelf);
			Assert.True (menu.controls [steering].activeSelf);
		}
	}

	[Fact]
	public void SoundToggleFlipsFlagVolumeAndIcons ()
	{
		InterstitialAd menu = Menu ();
		LevelSelection levels = LevelMenu ();
		// Both scripts toggle the same "music" key and AudioListener.volume. From 0 the first
		// toggle gives 1 and mutes, and the second undoes it.
		foreach (System.Action toggle in new System.Action[] { menu.AudioToggle, levels.AudioToggle }) {
			toggle ();
			Assert.Equal (1, PlayerPrefs.GetInt ("music"));
			Assert.Equal (0f, AudioListener.volume);
			toggle ();
			Assert.Equal (0, PlayerPrefs.GetInt ("music"));
			Assert.Equal (1f, AudioListener.volume);
		}
		// After an even number of toggles, both menus show their "on" icons again.
		Assert.True (menu.soundOn.activeSelf && levels.soundOn.activeSelf);
		Assert.False (menu.soundOff.activeSelf || levels.soundOff.activeSelf);
	}

	[Fact]
	public void FinishedRewardedVideoPays200AndASkippedOneNothing ()
	{
		InterstitialAd menu = Menu ();
		// Before Start the service is not initialized, so IsReady is false and nothing is paid.
		menu.ShowUnityAd ();
		Assert.Equal (0, PlayerPrefs.GetInt ("MoneyCount"));

		menu.gameObject.SendMessage ("Start");
		BallSelection shop = Shop ();
		// After the menu's Start, each finished video pays 200, so two give 400. Skipped ones pay
		// nothing.
		menu.ShowUnityAd ();
		shop.ShowUnityAd ();
		Assert.Equal (400, PlayerPrefs.GetInt ("MoneyCount"));

		Advertisement.viewerResult = ShowResult.Skipped;
		menu.ShowUnityAd ();
		shop.ShowUnityAd ();
		Assert.Equal (400, PlayerPrefs.GetInt ("MoneyCount"));
	}

	[Fact]
	public void ShopButtonShowsInterstitialAndLoadsTheShop ()
	{
		InterstitialAd menu = Menu ();
		menu.gameObject.SendMessage ("Start");
		// The interstitial shown here was loaded by the menu's Start, since the test loads none
		// itself.
		menu.BallSelection ();
		Assert.Equal (1, AdmobAd.instance.shown);
		Assert.True (menu.LoadingImage.activeSelf);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RateGameLogsAndOpensTheLink ()
	{
		// Awake is sent by hand so that GoogleAnalytics.instance points to this object before
		// RateGame logs to it.
		Make<GoogleAnalytics> ().gameObject.SendMessage ("Awake");
		Menu ().RateGame ("market://game");
		Assert.Contains ("Clicked Ad market://game", GoogleAnalytics.instance.screens);
		Assert.Equal ("market://game", Application.openedURL);
	}

	[Fact]
	public void TestUnlockAllTurnsAdsOffAndUnlocksChaptersAndBalls ()
	{
		Menu ().TestUnlockAll ();
		Assert.Equal (1, PlayerPrefs.GetInt ("NoAds"));
		Assert.True (AdmobAd.instance.disabled);
		// Both values are 0 or 1, so the bitwise and is 1 only when both chapters are unlocked.
		Assert.Equal (1, PlayerPrefs.GetInt ("ChapterSelection2") & PlayerPrefs.GetInt ("ChapterSelection3"));
		for (int ball = 1; ball <= 8; ball++)
			Assert.Equal (1, PlayerPrefs.GetInt ("IsBall" + ball + "Bought?"));
	}

	// Ball shop

	[Fact]
	public void ShopFrameShowsBuyOrSelectAndEscapeGoesBack ()
	{
		BallSelection shop = Shop ();
		// The test expects ball 0 to be owned from the start, so the select button shows and no
		// price does.
		shop.gameObject.SendMessage ("Update");
		Assert.True (shop.SelectBtn.gameObject.activeSelf);
		Assert.False (shop.BuyBtn.gameObject.activeSelf || shop.PricePanel.activeSelf);

		BallSelection.BallNumber = 1;
		shop.gameObject.SendMessage ("Update");
		Assert.True (shop.BuyBtn.gameObject.activeSelf && shop.PricePanel.activeSelf);
		Assert.False (shop.SelectBtn.gameObject.activeSelf || shop.BallInAppPanel.activeSelf);
		// The price is shown as "$" followed by BallPrice[1].
		Assert.Equal ("$500", shop.BallPriceText.text);

		// The test expects a real-money panel for ball 8, priced "$4.99".
		BallSelection.BallNumber = 8;
		shop.gameObject.SendMessage ("Update");
		Assert.True (shop.BallInAppPanel.activeSelf);
		Assert.Equal ("$4.99", shop.BallInAppPrice.text);

		// Setting level 1 first makes the back-to-menu load of level 0 visible.
		Application.loadedLevel = 1;
		// Control Freak input is read from heldKeys, so adding Escape counts as holding the key
		// for every later frame in this test.
		CF2Input.heldKeys.Add (KeyCode.Escape);
		shop.gameObject.SendMessage ("Update");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (shop.loadingImage.activeSelf);
	}

	[Fact]
	public void NextAndPreviousWrapAroundShowingOneBall ()
	{
		BallSelection shop = Shop ();
		// Stepping back from ball 0 wraps to 10. Two steps forward go 10 → 0 → 1, with only the
		// current ball active each time.
		shop.PreviousBall ();
		Assert.Equal (10, BallSelection.BallNumber);
		Assert.Single (shop.Ball, b => b.activeSelf);
		Assert.True (shop.Ball [10].activeSelf);
		shop.NextBall ();
		shop.NextBall ();
		Assert.Equal (1, BallSelection.BallNumber);
		Assert.Single (shop.Ball, b => b.activeSelf);
		Assert.True (shop.Ball [1].activeSelf);
	}

	[Fact]
	public void SelectSavesTheBall ()
	{
		BallSelection shop = Shop ();
		BallSelection.BallNumber = 3;
		shop.SelectedBall ();
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedBall"));
	}

	[Fact]
	public void LockedChapterOpensItsBuyPanelAndAnUnlockedOneLoadsTheLevelMenu ()
	{
		BallSelection shop = Shop ();
		// The test expects locked chapter n to open BuyChapter[n − 2], so chapter 3 opens
		// BuyChapter[1]. It also expects the chapter panel to close and ChapterNo to stay unsaved.
		shop.SelectionChapter (3);
		Assert.True (shop.BuyChapter [1].activeSelf);
		Assert.False (shop.ChapterSelectionPanel.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("ChapterNo"));

		PlayerPrefs.SetInt ("ChapterSelection2", 1);
		BallSelection.BallNumber = 4;
		// An unlocked chapter saves ChapterNo, resets the static BallNumber to 0 and loads the
		// level menu at index 2.
		shop.SelectionChapter (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("ChapterNo"));
		Assert.Equal (0, BallSelection.BallNumber);
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (shop.loadingImage.activeSelf);
	}

	// Level menu

	[Fact]
	public void LevelMenuShowsTheChaptersLevelsAndUnlocksTheOpenOnes ()
	{
		PlayerPrefs.SetInt ("NoOfLevelsUnlocked1", 3);
		// With lev set, the level list opens at once instead of the main menu.
		LevelSelection.lev = true;
		LevelSelection menu = LevelMenu ();
		Assert.All (menu.Levels, level => Assert.True (level.activeSelf));
		// The range [0..4] takes locks 0 to 3. With 3 levels unlocked, the first three are hidden
		// and the fourth stays.
		Assert.Equal (new[] { false, false, false, true }, System.Array.ConvertAll (menu.Locks, l => l.activeSelf) [0..4]);
		Assert.True (menu.levelsss.activeSelf);
		Assert.False (menu.mainu.activeSelf);

		PlayerPrefs.SetInt ("ChapterNo", 2);
		LevelSelection.lev = false;
		menu = LevelMenu ();
		// Chapter 2 shows only its first five level buttons, which matches the five levels that
		// finishScript allows it.
		Assert.True (menu.Levels [4].activeSelf);
		Assert.False (menu.Levels [5].activeSelf || menu.levelsss.activeSelf);
	}

	[Fact]
	public void StartLevelStartsOnlyAnUnlockedLevelInItsChaptersScene ()
	{
		PlayerPrefs.SetInt ("NoOfLevelsUnlocked1", 3);
		AdmobAd.Instance ().LoadInterstitialAd (true);
		LevelSelection menu = LevelMenu ();
		// With 3 unlocked, level 4 is locked. The test expects nothing to happen: no loading
		// screen and no saved LevelNo.
		menu.StartLevel (4);
		Assert.False (menu.LoadingScreen.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelNo"));

		menu.StartLevel (2);
		// Starting level 2 of chapter 1 saves a reward of 500 and LevelNo 2, then loads scene 1.
		Assert.Equal (500, PlayerPrefs.GetInt ("MissionReward"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (menu.LoadingScreen.activeSelf);
		// An interstitial is loaded, but the test expects it to be shown on starting level 3 and
		// not on level 2.
		Assert.Equal (0, AdmobAd.instance.shown);
		menu.StartLevel (3);
		Assert.Equal (1, AdmobAd.instance.shown);

		PlayerPrefs.SetInt ("ChapterNo", 3);
		LevelMenu ().StartLevel (1);
		// The test expects level 1 of chapter 3 to load scene 8, and level 1 of chapter 4 to load
		// scene 13 with a reward of 10000.
		Assert.Equal (8, Application.loadedLevel);
		PlayerPrefs.SetInt ("ChapterNo", 4);
		LevelMenu ().StartLevel (1);
		Assert.Equal (13, Application.loadedLevel);
		Assert.Equal (10000, PlayerPrefs.GetInt ("MissionReward"));
	}

	[Fact]
	public void QuitGameQuits ()
	{
		LevelMenu ().QuitGame ();
		Assert.True (Application.quitAsked);
	}

	// In a level

	[Fact]
	public void BallWearsTheSelectedBallsTexture ()
	{
		PlayerPrefs.SetInt ("SelectedBall", 2);
		BallToPlayWith look = Make<BallToPlayWith> ();
		look.gameObject.AddComponent<Renderer> ();
		// Textures are indexed by the saved ball number, so SelectedBall 2 picks textures[2].
		look.textures = new[] { new Texture (), new Texture (), new Texture () };
		look.gameObject.SendMessage ("Awake");
		Assert.Same (look.textures [2], look.GetComponent<Renderer> ().material.mainTexture);
	}

	[Fact]
	public void MissionShowsTheLevelsObjectsAndInstructionsOnLevelOneOnly ()
	{
		foreach (int level in new[] { 1, 3 }) {
			PlayerPrefs.SetInt ("LevelNo", level);
			// Each pass adds new objects. The first pass's objects stay in the scene, but no
			// messages reach them.
			MissionManagement mission = Make<MissionManagement> ();
			mission.MissionStuff = new[] { Panel (false), Panel (false), Panel (false) };
			mission.instrustions = Panel (false);
			mission.gameObject.SendMessage ("Start");
			Assert.Single (mission.MissionStuff, m => m.activeSelf);
			Assert.True (mission.MissionStuff [level - 1].activeSelf);
			Assert.Equal (level == 1, mission.instrustions.activeSelf);
		}
	}

	[Fact]
	public void DirectionButtonRollsTheBallCameraRelativeAndResetWindsTheSpinDown ()
	{
		BallUserControl control = Level ();
		Rigidbody body = control.GetComponent<Rigidbody> ();
		// Turning the root 90° about y points the camera's forward along +x. One frame then pushes
		// the ball along x, not z.
		Camera.main.transform.parent.parent.Rotate (0, 90, 0);
		control.MoveUp ();
		control.gameObject.SendMessage ("Update");
		control.gameObject.SendMessage ("FixedUpdate");
		// AddForce adds to velocity here, so one push of MovePower 5 reads as (5, 0, 0).
		Assert.Equal (new Vector3 (5, 0, 0), body.velocity);
		Assert.Equal (55f, body.maxAngularVelocity);

		control.resetAll ();
		// Ticks run the spin-down invokes. The test expects a cap near 1 at 0.5 s and below 0 by
		// 1.2 s.
		Time.Tick (0.5f);
		Assert.InRange (body.maxAngularVelocity, 0.5f, 1.5f);
		Time.Tick (0.7f);
		Assert.True (body.maxAngularVelocity < 0);
		float stopped = body.maxAngularVelocity;
		// One more second changes nothing, so the spin-down has stopped by then.
		Time.Tick (1f);
		Assert.Equal (stopped, body.maxAngularVelocity);
	}

	[Fact]
	public void RotateButtonsAndZonesTurnTheRigAndAPlatformCarriesTheBall ()
	{
		BallUserControl control = Level ();
		Transform cam = Camera.main.transform;
		control.RotateRight ();
		// The test expects a right turn to bring the camera's forward to (−1, 0, 0) and a left
		// turn to bring it back.
		Assert.Equal (new Vector3 (-1, 0, 0), cam.forward);
		control.RotateLeft ();
		Assert.Equal (new Vector3 (0, 0, 1), cam.forward);

		Collider zone = Thing ("Rotate");
		control.gameObject.SendMessage ("OnTriggerEnter", zone);
		// A 40° turn about x points the view to about (0, −0.64, 0.77), that is, tilted down. The
		// zone switches itself off so it only triggers once.
		Assert.Equal (Quaternion.Euler (40, 0, 0) * Vector3.forward, cam.forward);
		Assert.False (zone.gameObject.activeSelf);
		control.gameObject.SendMessage ("OnTriggerEnter", Thing ("Rotateback"));
		Assert.Equal (new Vector3 (0, 0, 1), cam.forward);

		Collider platform = Thing ("attach");
		// While attached, the ball should follow the platform to (0, 0, 3).
		control.gameObject.SendMessage ("OnCollisionEnter", new Collision (platform));
		platform.transform.position = new Vector3 (0, 0, 3);
		Assert.Equal (new Vector3 (0, 0, 3), control.transform.position);
		control.gameObject.SendMessage ("OnCollisionExit", new Collision (platform));
		// After the exit, moving the platform back leaves the ball where it was.
		platform.transform.position = Vector3.zero;
		Assert.Equal (new Vector3 (0, 0, 3), control.transform.position);
	}

	[Fact]
	public void PauseStopsTimeResumeRestartsItAndRestartReloads ()
	{
		BallUserControl control = Level ();
		control.pause ();
		Assert.True (control.PausePanel.activeSelf);
		Assert.Equal (0f, Time.timeScale);

		// resume is expected to clear a game over as well as the pause.
		gameOver.GameIsOver = true;
		control.resume ();
		Assert.False (gameOver.GameIsOver || control.PausePanel.activeSelf);
		Assert.Equal (1f, Time.timeScale);

		// restart reloads the current scene, so the loaded level stays 4. It also shows the
		// loading screen and clears LevelDone.
		Application.loadedLevel = 4;
		finishScript.LevelDone = true;
		control.restart ();
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (control.LoadingScreen.activeSelf);
		Assert.False (finishScript.LevelDone);
	}

	[Fact]
	public void LightsSwapOnlyForThePlayer ()
	{
		ActivateLights lights = Make<ActivateLights> ();
		lights.LightsToActive = Panel (false);
		lights.LightsToDisable = Panel ();
		// A box entering the trigger changes nothing. Only the "Player" tag swaps the lights.
		lights.gameObject.SendMessage ("OnTriggerEnter", Thing ("box"));
		Assert.False (lights.LightsToActive.activeSelf);
		lights.gameObject.SendMessage ("OnTriggerEnter", Thing ("Player"));
		Assert.True (lights.LightsToActive.activeSelf);
		Assert.False (lights.LightsToDisable.activeSelf);
	}

	[Fact]
	public void BoatFollowsItsWaypointsTurningSlowlyAndStopsAtTheDestination ()
	{
		BoatAi boat = Make<BoatAi> ();
		Rigidbody body = boat.gameObject.AddComponent<Rigidbody> ();
		boat.speed = 1f;
		boat.target = new[] { Make<Transform> (), Make<Transform> () };
		boat.target [0].position = new Vector3 (0, 0, 1);
		boat.target [0].rotation = Quaternion.Euler (0, 90, 0);
		boat.target [1].position = new Vector3 (0, 0, 3);
		boat.gameObject.SendMessage ("Start");
		boat.gameObject.SendMessage ("Update");
		// With speed 1 and a frame of 0.02 s, one Update moves the boat 0.02 toward the first
		// waypoint at z = 1.
		Assert.Equal (new Vector3 (0, 0, 0.02f), boat.transform.position);
		// The turn of about 0.12° in a 0.02 s frame is a rate of about 6° a second toward the
		// waypoint's 90°.
		Assert.InRange (Quaternion.Angle (Quaternion.identity, boat.transform.rotation), 0.11f, 0.13f);

		for (int i = 0; i < 60; i++)
			boat.gameObject.SendMessage ("Update");
		// After 61 frames, or 1.22 s, the boat has passed z = 1 and heads for the second waypoint
		// at z = 3.
		Assert.True (boat.transform.position.z > 1.1f);

		// ReachedDestination is static, so this is set and not cleared in this test.
		BoatAi.ReachedDestination = true;
		Vector3 stop = boat.transform.position;
		boat.gameObject.SendMessage ("Update");
		Assert.True (body.isKinematic);
		Assert.Equal (stop, boat.transform.position);
	}

	[Fact]
	public void BoxCheckerEndsTheGameUnlessTheRightCountOfBoxesIsInPlace ()
	{
		gameOver over = Make<gameOver> ();
		over.GameOverPanel = Panel (false);
		BoxChecker checker = Make<BoxChecker> ();
		checker.location = Make<Transform> ();
		Collider[] boxes = new Collider[7];
		for (int i = 0; i < 7; i++)
			boxes [i] = Thing ("box");
		// Six boxes sit at the checked spot and the seventh is 3 away. The test expects six to
		// count as the right number.
		boxes [6].transform.position = new Vector3 (0, 0, 3);
		Thing ("Player");
		over.gameObject.SendMessage ("Start");
		checker.gameObject.SendMessage ("FixedUpdate");
		// The checker only sets GameIsOver. It is gameOver's Update that shows the panel.
		over.gameObject.SendMessage ("Update");
		Assert.False (gameOver.GameIsOver || over.GameOverPanel.activeSelf);

		boxes [6].transform.position = Vector3.zero;
		// With all seven boxes in place, the game is over too.
		checker.gameObject.SendMessage ("FixedUpdate");
		Assert.True (gameOver.GameIsOver);

		// Start clears the static flag, as a reloaded level would.
		over.gameObject.SendMessage ("Start");
		Assert.False (gameOver.GameIsOver);
		// Destroy removes the objects from the live list, so OverlapSphere no longer finds them
		// and five boxes are left.
		Object.Destroy (boxes [6].gameObject);
		Object.Destroy (boxes [5].gameObject);
		checker.gameObject.SendMessage ("FixedUpdate");
		over.gameObject.SendMessage ("Update");
		Assert.True (over.GameOverPanel.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void ClickedDestructibleLeavesItsBrokenVersion ()
	{
		Destructible crate = Make<Destructible> ();
		crate.transform.position = new Vector3 (1, 2, 3);
		crate.destroyedVersion = new GameObject ("broken");
		crate.gameObject.SendMessage ("OnMouseDown");
		// A destroyed object converts to false, so this checks that the crate was destroyed.
		Assert.False (crate.gameObject);
		// Instantiate names the copy "broken(Clone)" and makes it active, so Find sees it at the
		// crate's old position.
		Assert.Equal (new Vector3 (1, 2, 3), GameObject.Find ("broken(Clone)").transform.position);
	}

	[Fact]
	public void FinishPaysTheRewardOnceAndUnlocksTheNextLevel ()
	{
		PlayerPrefs.SetInt ("LevelNo", 2);
		PlayerPrefs.SetInt ("MissionReward", 500);
		PlayerPrefs.SetInt ("MoneyCount", 100);
		finishScript.LevelDone = true;
		// The level's Awake is expected to clear the LevelDone left over from a previous level.
		// The box trigger alone then leaves it false.
		Level ();
		finishScript finish = Make<finishScript> ();
		finish.gameObject.SendMessage ("OnTriggerEnter", Thing ("box"));
		Assert.False (finishScript.LevelDone);
		finish.gameObject.SendMessage ("OnTriggerEnter", Thing ("Player"));
		finish.gameObject.SendMessage ("OnTriggerEnter", Thing ("Player"));
		Assert.True (finishScript.LevelDone);
		// The reward is paid once: 100 + 500 = 600. The second entry finds LevelDone set and is
		// ignored.
		Assert.Equal (600, PlayerPrefs.GetInt ("MoneyCount"));
		// The next level is min(2 + 1, 15) = 3, which is above the default of 1 unlocked, so 3 is
		// saved.
		Assert.Equal (3, PlayerPrefs.GetInt ("NoOfLevelsUnlocked1"));
	}

	[Fact]
	public void FinishNeverLowersTheUnlockedLevelsNorPassesTheChaptersLast ()
	{
		PlayerPrefs.SetInt ("NoOfLevelsUnlocked1", 5);
		finishScript.LevelDone = false;
		// With no LevelNo saved, the next level is min(1 + 1, 15) = 2. That is below the 5 already
		// unlocked, so nothing is lowered.
		Make<finishScript> ().gameObject.SendMessage ("OnTriggerEnter", Thing ("Player"));
		Assert.Equal (5, PlayerPrefs.GetInt ("NoOfLevelsUnlocked1"));

		PlayerPrefs.SetInt ("ChapterNo", 2);
		PlayerPrefs.SetInt ("LevelNo", 5);
		finishScript.LevelDone = false;
		// In chapter 2, level 5 gives min(5 + 1, 5) = 5, so the unlock never passes the chapter's
		// fifth level.
		Make<finishScript> ().gameObject.SendMessage ("OnTriggerEnter", Thing ("Player"));
		Assert.Equal (5, PlayerPrefs.GetInt ("NoOfLevelsUnlocked2"));
	}
}
