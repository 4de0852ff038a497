// The start: plays the engine's part. It builds the objects that the game's scenes hold, wires
// them as the scenes would, sends them the engine's messages, presses a few buttons as a player
// would, and prints what the scripts changed.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Balls.Ball;

static class Program
{
	/// <summary>
	/// The GameObject constructor adds the object to GameObject.live, so it takes part in every
	/// later Send. Tag and active state are set before any message goes out.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Names are numbered from 1 while the array is indexed from 0. Many ("Ball", 3, …) gives
	/// Ball1, Ball2 and Ball3, so all [1] is "Ball2".
	/// </summary>
	static GameObject[] Many (string name, int count, bool active)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all [i] = Make (name + (i + 1), "Untagged", active);
		return all;
	}

	static void Send (string message)
	{
		// Iterating a copy lets a handler make or destroy objects mid-pass. Objects made during
		// the pass get nothing until the next Send. Only each object's own active flag is checked,
		// not its parents'.
		foreach (GameObject g in GameObject.live.ToArray ())
			if (g.activeSelf)
				g.SendMessage (message);
	}

	// Awake and Start, then frames.
	static void Play (int frames)
	{
		// Every object gets Awake before any gets Start. Scripts such as GoogleAnalytics set their
		// static instance in Awake, and the others' Start can then rely on it.
		Send ("Awake");
		Send ("Start");
		Frames (frames);
	}

	// Each frame moves the clock on by the frame's time.
	static void Frames (int frames)
	{
		for (int i = 0; i < frames; i++) {
			// FixedUpdate goes before Update. The Tick then runs any Invoke that fell due in the
			// frame.
			Send ("FixedUpdate");
			Send ("Update");
			// deltaTime is 0.02 × timeScale, so 60 frames advance 1.2 s. Once something sets
			// timeScale to 0, the clock stops and pending invokes never run.
			Time.Tick (Time.deltaTime);
		}
	}

	// A new scene: the objects of the last one are gone.
	static void Unload ()
	{
		// Destroy removes each object from live, hence the copy. PlayerPrefs, Time and static
		// fields are left alone, so saves carry on into the next scene as they would on a device.
		foreach (GameObject g in GameObject.live.ToArray ())
			UnityEngine.Object.Destroy (g);
	}

	static void Print (string what, object value)
	{
		Console.WriteLine ("  " + what + ": " + value);
	}

	static void Main ()
	{
		Console.WriteLine ("Main menu");
		InterstitialAd menu = Make ("Menu").AddComponent<InterstitialAd> ();
		menu.GameAd = Many ("GameAd", 3, false);
		menu.soundOn = Make ("SoundOn");
		menu.soundOff = Make ("SoundOff");
		menu.LoadingImage = Make ("Loading", "Untagged", false);
		menu.controls = Many ("Control", 3, false);
		menu.Coins = Make ("Coins").AddComponent<Text> ();
		// The menu test shows that, with FirstTime at 1, one house ad appears between 0.9 and 1.1
		// s after Start. The 60 frames here cover 1.2 s.
		PlayerPrefs.SetInt ("FirstTime", 1);
		Play (60);
		// Find gives null if no ad is active, and .name would then throw.
		Print ("house ad shown", Array.Find (menu.GameAd, ad => ad.activeSelf).name);
		// From the default steering 0, one press gives 1, so only controls [1] stays active.
		menu.Steering ();
		Print ("steering saved", PlayerPrefs.GetInt ("steering") + ", control 2 active: " + menu.controls [1].activeSelf);
		// From music 0 the toggle saves 1 and mutes, so the listener volume prints 0.
		menu.AudioToggle ();
		Print ("music saved", PlayerPrefs.GetInt ("music") + ", listener volume " + AudioListener.volume);
		// Start has already initialized the ad service. The video reports Finished at once, so 200
		// coins are added, and the next frame's Update writes them into Coins.
		menu.ShowUnityAd ();
		Frames (1);
		Print ("coins after a rewarded video", menu.Coins.text);
		// The interstitial loaded by the menu's Start is shown here and level 1, the shop, is
		// requested.
		menu.BallSelection ();
		Print ("interstitials shown", AdmobAd.instance.shown);
		Print ("loaded level", Application.loadedLevel);

		Unload ();
		Console.WriteLine ("Ball shop");
		BallSelection shop = Make ("Shop").AddComponent<BallSelection> ();
		shop.Ball = Many ("Ball", 11, false);
		shop.Ball [0].SetActive (true);
		// Prices are indexed by ball number. Ball 1 (the second) costs 200, exactly the coins from
		// the rewarded video.
		shop.BallPrice = new[] { 0, 200, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000 };
		shop.BuyBtn = Make ("Buy").AddComponent<Button> ();
		shop.SelectBtn = Make ("Select").AddComponent<Button> ();
		shop.NotEnoughMoney = Make ("NotEnoughMoney", "Untagged", false);
		shop.PricePanel = Make ("PricePanel");
		shop.loadingImage = Make ("Loading", "Untagged", false);
		shop.MenuPanel = Make ("MenuPanel");
		shop.MoneyTxt = Make ("Money").AddComponent<Text> ();
		shop.BallPriceText = Make ("Price").AddComponent<Text> ();
		shop.BuySound = new AudioClip ();
		shop.audio = Make ("Audio").AddComponent<AudioSource> ();
		shop.Cylinder = Make ("Cylinder");
		shop.BuyChapter = Many ("BuyChapter", 3, false);
		shop.ChapterSelectionPanel = Make ("Chapters");
		shop.BallInAppPanel = Make ("InApp", "Untagged", false);
		shop.BallInAppPrice = Make ("InAppPrice").AddComponent<Text> ();
		// Made now so its Awake, sent in the same pass as the shop's, points
		// GoogleAnalytics.instance at a live object.
		Make ("Analytics").AddComponent<GoogleAnalytics> ();
		Play (1);
		// The ball number is static and starts from ball 0 here, so this moves to ball 1. The
		// frame after it shows "$200" and the buy button, since that ball is not owned.
		shop.NextBall ();
		Frames (1);
		Print ("ball 2 price", shop.BallPriceText.text + ", buy button shown: " + shop.BuyBtn.gameObject.activeSelf);
		// Buying spends the 200 coins, leaving 0. Selecting saves ball 1 as SelectedBall, and the
		// next frame shows the select button.
		shop.BuyBall ();
		shop.SelectedBall ();
		Frames (1);
		Print ("coins after buying ball 2", shop.MoneyTxt.text + ", select button shown: " + shop.SelectBtn.gameObject.activeSelf);
		// Chapter 2 is not unlocked in this run. The tests show a locked chapter n opens
		// BuyChapter [n − 2], here index 0.
		shop.SelectionChapter (2);
		Print ("chapter 2 buy panel shown", shop.BuyChapter [0].activeSelf);
		// Chapter 1 opens, saving ChapterNo 1. Later, finishScript reads that value to pick
		// chapter 1's 15-level limit.
		shop.SelectionChapter (1);
		Print ("chapter saved", PlayerPrefs.GetInt ("ChapterNo") + ", loaded level " + Application.loadedLevel);

		Unload ();
		Console.WriteLine ("Level menu");
		LevelSelection levels = Make ("Levels").AddComponent<LevelSelection> ();
		levels.Levels = Many ("Level", 15, false);
		// All locks start shown. The level menu hides those for levels already unlocked, and
		// nothing has been saved for chapter 1 yet.
		levels.Locks = Many ("Lock", 15, true);
		levels.LoadingScreen = Make ("Loading", "Untagged", false);
		levels.soundOn = Make ("SoundOn");
		levels.soundOff = Make ("SoundOff");
		levels.levelsss = Make ("LevelList", "Untagged", false);
		levels.mainu = Make ("MainMenu");
		Play (1);
		Print ("level 2 locked", levels.Locks [1].activeSelf);
		// A locked level loads nothing, so the next print still shows the level menu's scene.
		levels.StartLevel (2);
		Print ("loaded level after a locked level", Application.loadedLevel);
		// This saves LevelNo 1 and the level's reward. finishScript pays that reward and unlocks
		// from that level number.
		levels.StartLevel (1);
		Print ("mission reward saved", PlayerPrefs.GetInt ("MissionReward") + ", level " + PlayerPrefs.GetInt ("LevelNo") + ", loaded level " + Application.loadedLevel);

		Unload ();
		Console.WriteLine ("Level 1");
		// The old analytics object was destroyed with the last scene. This one's Awake takes over
		// the static instance, so the last print lists only screens logged from here on.
		Make ("Analytics").AddComponent<GoogleAnalytics> ();
		GameObject rig = Make ("CameraRig");
		GameObject arm = Make ("CameraArm");
		arm.transform.parent = rig.transform;
		// The camera hangs under an arm under a rig, the three-level chain the ball's controls
		// turn. The tag lets Camera.main find it.
		GameObject cam = Make ("Camera", "MainCamera");
		cam.AddComponent<Camera> ();
		cam.transform.parent = arm.transform;
		// The "Player" tag is what the finish and light triggers check for.
		GameObject ball = Make ("Ball", "Player");
		Rigidbody body = ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Renderer> ();
		// There is no physics, so this collider is kept to be handed to the triggers by hand.
		Collider ballCollider = ball.AddComponent<Collider> ();
		ball.AddComponent<Ball> ();
		BallUserControl control = ball.AddComponent<BallUserControl> ();
		control.LoadingScreen = Make ("Loading", "Untagged", false);
		control.PausePanel = Make ("Pause", "Untagged", false);
		BallToPlayWith look = ball.AddComponent<BallToPlayWith> ();
		// Textures are indexed by SelectedBall. Ball 1 from the shop picks textures [1],
		// "BallTexture2".
		look.textures = new Texture[11];
		for (int i = 0; i < 11; i++)
			look.textures [i] = new Texture { name = "BallTexture" + (i + 1) };
		MissionManagement mission = Make ("Mission").AddComponent<MissionManagement> ();
		// With LevelNo 1, only MissionStuff [0] and the instructions should show.
		mission.MissionStuff = Many ("Mission", 15, false);
		mission.instrustions = Make ("Instructions", "Untagged", false);
		ActivateLights lights = Make ("LightSwitch").AddComponent<ActivateLights> ();
		lights.LightsToActive = Make ("NightLights", "Untagged", false);
		lights.LightsToDisable = Make ("DayLights");
		BoatAi boat = Make ("Boat").AddComponent<BoatAi> ();
		boat.gameObject.AddComponent<Rigidbody> ();
		// The boat moves speed × deltaTime per frame, so 2 × 0.02 = 0.04. The first waypoint, 1
		// away, takes 25 frames.
		boat.speed = 2f;
		boat.target = new[] { Make ("Waypoint1").transform, Make ("Waypoint2").transform };
		boat.target [0].position = new Vector3 (0, 0, 1);
		boat.target [1].position = new Vector3 (10, 0, 1);
		boat.target [1].rotation = Quaternion.Euler (0, 90, 0);
		BoxChecker boxes = Make ("BoxArea").AddComponent<BoxChecker> ();
		boxes.location = Make ("BoxSpot").transform;
		boxes.location.position = new Vector3 (20, 0, 0);
		// Six "box" objects are placed at the checked spot, the count under which the box test
		// leaves the game running.
		for (int i = 0; i < 6; i++) {
			GameObject box = Make ("Box", "box");
			box.AddComponent<Collider> ();
			box.transform.position = new Vector3 (20, i * 0.3f, 0);
		}
		Destructible crate = Make ("Crate").AddComponent<Destructible> ();
		crate.transform.position = new Vector3 (5, 0, 2);
		// Instantiate makes an active copy even though the original is inactive, so Find can reach
		// "BrokenCrate(Clone)" later.
		crate.destroyedVersion = Make ("BrokenCrate", "Untagged", false);
		finishScript finish = Make ("Finish").AddComponent<finishScript> ();
		gameOver over = Make ("GameOver").AddComponent<gameOver> ();
		over.GameOverPanel = Make ("GameOverPanel", "Untagged", false);
		Play (1);
		Print ("ball texture", ball.GetComponent<Renderer> ().material.mainTexture.name);
		Print ("instructions shown", mission.instrustions.activeSelf + ", mission 1 shown: " + mission.MissionStuff [0].activeSelf);
		// Each FixedUpdate with the button held pushes MovePower 5 along the camera's forward, and
		// Rigidbody adds every push into velocity.
		control.MoveUp ();
		Frames (50);
		Print ("ball's push after rolling forward", body.velocity);
		control.RotateLeft ();
		Frames (10);
		Print ("ball's push after turning the camera", body.velocity);
		// 60 frames are 1.2 s, the span after which the reset test finds the spin cap below zero
		// and no longer changing.
		control.resetAll ();
		Frames (60);
		Print ("spin cap after reset", body.maxAngularVelocity);
		Print ("boat position", boat.transform.position);
		// The trigger is sent by hand with the ball's collider, standing in for physics.
		lights.gameObject.SendMessage ("OnTriggerEnter", ballCollider);
		Print ("night lights on", lights.LightsToActive.activeSelf + ", day lights on: " + lights.LightsToDisable.activeSelf);
		crate.gameObject.SendMessage ("OnMouseDown");
		// Destroy takes the crate out of live, so Find gives null and the broken copy's position
		// is printed.
		Print ("crate left", GameObject.Find ("Crate") == null ? "broken: " + GameObject.Find ("BrokenCrate(Clone)").transform.position : "whole");
		// Coins become 0 + level 1's reward. The next level is min(1 + 1, 15) = 2, which is above
		// the default 1 unlocked, so 2 is saved.
		finish.gameObject.SendMessage ("OnTriggerEnter", ballCollider);
		Print ("level done", finishScript.LevelDone + ", coins " + PlayerPrefs.GetInt ("MoneyCount") + ", levels unlocked in chapter 1: " + PlayerPrefs.GetInt ("NoOfLevelsUnlocked1"));
		// All boxes share one name, so Find removes the first active one. The five left end the
		// game: the panel shows and timeScale drops to 0.
		UnityEngine.Object.Destroy (GameObject.Find ("Box"));
		Frames (1);
		Print ("with a box missing: game over", gameOver.GameIsOver + ", panel shown " + over.GameOverPanel.activeSelf + ", time scale " + Time.timeScale);
		Print ("screens logged", string.Join (" | ", GoogleAnalytics.instance.screens));
	}
}
