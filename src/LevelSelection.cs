/*
 * Runs a level-select screen. Start applies the saved sound setting, switches to the levels panel
 * when lev is set, reads the current chapter and its unlocked count from PlayerPrefs, and shows
 * that chapter's level buttons with the unlocked ones' locks hidden. StartLevel checks a chosen
 * level against the unlocked count, stores its coin reward and number for the gameplay scene,
 * loads the chapter's scene and shows interstitials. Start must have run first, since it fills
 * RewardAmounts, chapterNo and noOfLevelsUnlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public GameObject[] Levels;
	public GameObject[] Locks;

	/// <summary>
	/// Any chapter number outside 1..4 keeps this value.
	/// </summary>
	int NoOfLevelsInChapter = 15; // For chapter no 1 we have 15 levels
	/// <summary>
	/// Read from the key "NoOfLevelsUnlocked" plus the chapter, e.g. "NoOfLevelsUnlocked2"; the
	/// default of 1 keeps the first level open.
	/// </summary>
	int noOfLevelsUnlocked;

	int chapterNo;

	public GameObject LoadingScreen;

	/// <summary>
	/// Rows are chapters 1 to 4 and columns levels 1 to 15, indexed by chapterNo - 1 and levelNo -
	/// 1.
	/// </summary>
	public int[,] RewardAmounts;


	public GameObject soundOn;
	public GameObject soundOff;

	int music;

	public GameObject levelsss, mainu;
	public static bool Ifgameover = false;
	/// <summary>
	/// Static, so it keeps its value across scene loads and another script can set it before this
	/// scene starts.
	/// </summary>
	public static bool lev = false;





	void Start () {
	


		music = PlayerPrefs.GetInt ("music", 0);
		if (music == 0) {
			AudioListener.volume = 1f;
			soundOn.gameObject.SetActive (true);
			soundOff.gameObject.SetActive (false);
		} else {
			AudioListener.volume = 0f;
			soundOn.gameObject.SetActive (false);
			soundOff.gameObject.SetActive (true);
		}


		if (lev) {
			
			levelsss.gameObject.SetActive (true);
			mainu.gameObject.SetActive (false);
		}
			

		// Rewards done to make coins more meaningful.

		RewardAmounts = new int[,] {
			{200, 500 , 750, 800, 1000, 1200, 1500,1800,2000,2500,2800,3000,3500,4000,4500},
			{200, 500 , 750, 800, 1000, 1200, 1500,1800,2000,2500,2800,3000,3500,4000,4500},
			{1000, 2000 , 4000, 5000, 8000, 1200, 1500,1800,2000,2500,2800,3000,3500,4000,4500},
			{10000, 10000 , 10000, 10000, 10000, 1200, 1500,1800,2000,2500,2800,3000,3500,4000,4500}
		};

		// For accesing the cureent chapter 
		chapterNo = PlayerPrefs.GetInt ("ChapterNo", 1);


		// For accesing the current level from chapter info
		noOfLevelsUnlocked = PlayerPrefs.GetInt ("NoOfLevelsUnlocked" + chapterNo, 1);

		switch (chapterNo) {

		case 1:
			NoOfLevelsInChapter = 15;
			break;
			
		case 2:
			NoOfLevelsInChapter = 5;
			break;

		case 3:
			NoOfLevelsInChapter = 5;
			break;

		case 4:
			NoOfLevelsInChapter = 5;
			break;
		}

		// Unlocking the levels
		for (int i = 0; i < NoOfLevelsInChapter; i++) {

			// Levels needs at least NoOfLevelsInChapter entries and Locks at least
			// noOfLevelsUnlocked; the inner loop hides the same locks on each pass, e.g. 3
			// unlocked hides Locks 0 to 2.
			Levels [i].gameObject.SetActive (true);

			for (int j = 0; j < noOfLevelsUnlocked; j++) {

				Locks [j].gameObject.SetActive (false);
			}

		}

		if (UnityEngine.Advertisements.Advertisement.isSupported) {
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID_2");
		}


	}

	void Update () {
	
	}

	public void StartLevel (int levelNo) {

		// levelNo is 1-based and a level above the unlocked count is ignored; e.g. chapter 2,
		// level 3 stores RewardAmounts[1,2] = 750 and loads scene 5.
		if (levelNo <= noOfLevelsUnlocked) {


			PlayerPrefs.SetInt ("MissionReward", RewardAmounts [chapterNo-1, levelNo - 1]);
			Debug.Log (RewardAmounts [chapterNo-1, levelNo - 1]);

			LoadingScreen.gameObject.SetActive (true);
			switch (chapterNo) {

			case 1:
				// Chapter 1 levels share scene 1, which MissionManagement sets up from this
				// LevelNo value.
				PlayerPrefs.SetInt ("LevelNo", levelNo);
				Application.LoadLevel (1);

				// In chapter 1 interstitials are shown only from level 3 on.
				if (levelNo > 2) {
					AdmobAd.Instance ().ShowInterstitialAd ();
					AdmobAd.Instance ().LoadInterstitialAd (false);
				}
				break;
			
			case 2:
				PlayerPrefs.SetInt ("LevelNo", levelNo);
				// Each chapter after the first has five scenes of its own: chapter 2 maps level N
				// to scene N + 2, chapter 3 to N + 7 and chapter 4 to N + 12.
				Application.LoadLevel (levelNo + 2);
				AdmobAd.Instance ().ShowInterstitialAd ();
				AdmobAd.Instance ().LoadInterstitialAd (false);
				break;

			case 3:
				PlayerPrefs.SetInt ("LevelNo", levelNo);
				Application.LoadLevel (levelNo + 7);
				AdmobAd.Instance ().ShowInterstitialAd ();
				AdmobAd.Instance ().LoadInterstitialAd (false);
				break;

			case 4:
				PlayerPrefs.SetInt ("LevelNo", levelNo);
				Application.LoadLevel (levelNo + 12);
				AdmobAd.Instance ().ShowInterstitialAd ();
				AdmobAd.Instance ().LoadInterstitialAd (false);
				break;
			
		}
		
	}

	}


	/// <summary>
	/// Back and GamePlay both load scene 1 behind the loading screen.
	/// </summary>
	public void Back() {
		LoadingScreen.gameObject.SetActive (true);
		Application.LoadLevel (1);

	}

	public void QuitGame() {
		Debug.Log ("quit");
		Application.Quit ();
		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (false);
	}

	/// <summary>
	/// Same toggle and encoding as in Start: 0 plays sound, 1 mutes it.
	/// </summary>
	public void AudioToggle()
	{
		music = PlayerPrefs.GetInt ("music", 0);

		if (music == 0) {
			AudioListener.volume = 0f;
			PlayerPrefs.SetInt ("music", 1);
			soundOn.gameObject.SetActive (false);
			soundOff.gameObject.SetActive (true);
		} else {
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt ("music", 0);
			soundOn.gameObject.SetActive (true);
			soundOff.gameObject.SetActive (false);
		}

	}

	public void GamePlay()
	{
		LoadingScreen.gameObject.SetActive (true);
		Application.LoadLevel (1);


	}

	public void Rateus( string link)
	{
		Application.OpenURL(link);
	}
}
