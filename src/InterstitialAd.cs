/*
 * Sets up a menu screen from saved PlayerPrefs: it restores the steering and sound choices,
 * requests an AdMob interstitial, initializes Unity Ads and schedules one of the GameAd panels to
 * appear. Button handlers cycle the steering mode, toggle sound, open links, show a rewarded Unity
 * ad that pays coins, and set every unlock flag. Update copies the MoneyCount pref into the coin
 * label every frame, so coins added by the ad callback appear without further wiring.
 */
using UnityEngine;
using UnityEngine.UI;
using Advertisements = UnityEngine.Advertisements.Advertisement;
using ShowOptions = UnityEngine.Advertisements.ShowOptions;
using ShowResult = UnityEngine.Advertisements.ShowResult;



public class InterstitialAd : MonoBehaviour
{
	/// <summary>
	/// ShowAd activates one of these at random, so the array must not be empty by then.
	/// </summary>
	public GameObject[] GameAd;

	public GameObject soundOn;
	public GameObject soundOff;

	public GameObject LoadingImage;

	/// <summary>
	/// Three objects indexed by the "steering" pref value 0, 1 or 2; only the one for the saved
	/// mode is active.
	/// </summary>
	public GameObject[] controls;
	/// <summary>
	/// For music, 0 means sound on and any other value means muted, the same encoding as the
	/// "music" pref.
	/// </summary>
	int music, steeringcontrols;
	public Text Coins;


	void Start()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);


		// A stored value outside 0..2 leaves all three controls as they are in the scene.
		steeringcontrols = PlayerPrefs.GetInt ("steering", 0);

		if (steeringcontrols == 0) {
			controls [0].gameObject.SetActive (true);
			controls [1].gameObject.SetActive (false);
			controls [2].gameObject.SetActive (false);
		} else if (steeringcontrols == 1) {
			controls [0].gameObject.SetActive (false);
			controls [1].gameObject.SetActive (true);
			controls [2].gameObject.SetActive (false);
		} else if (steeringcontrols == 2) {
			controls [0].gameObject.SetActive (false);
			controls [1].gameObject.SetActive (false);
			controls [2].gameObject.SetActive (true);
		}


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


		if (Advertisements.isSupported) {
			Advertisements.Initialize ("YOUR_UNITY_ADS_GAME_ID");

		}


		// Show Ad After Initial Delay
		if (PlayerPrefs.GetInt ("FirstTime", 0) == 0) {
			PlayerPrefs.SetInt ("FirstTime", 1);

			// The int overload of Random.Range excludes the upper bound, so RndAd is 0..3 and a
			// first launch shows the ad one time in four.
			int RndAd = Random.Range (0, 4);

			if (RndAd == 0) {
				// Invoke finds ShowAd by name, so renaming that method silently stops the ad.
				Invoke ("ShowAd", 1f);
			}
		} else {
			// Every later launch shows an ad after one second.
			Invoke ("ShowAd", 1f);
		}

	}

	void ShowAd()
	{
		GameAd [Random.Range (0, GameAd.Length)].SetActive (true);
	}

	void Update()
	{
		// Reading the pref every frame picks up coins granted by AdCallbackhanler immediately.
		Coins.text =  "" + PlayerPrefs.GetInt ("MoneyCount", 0);
	}


	/// <summary>
	/// Cycles the mode 0 to 1 to 2 and back to 0, showing the matching control and saving the new
	/// value; the pref is read again rather than trusting the field.
	/// </summary>
	public void Steering()
	{
		steeringcontrols = PlayerPrefs.GetInt ("steering", 0);

		if (steeringcontrols == 0) {
			controls [0].gameObject.SetActive (false);
			controls [1].gameObject.SetActive (true);
			controls [2].gameObject.SetActive (false);
			PlayerPrefs.SetInt ("steering", 1);
		} else if (steeringcontrols == 1) {
			controls [0].gameObject.SetActive (false);
			controls [1].gameObject.SetActive (false);
			controls [2].gameObject.SetActive (true);
			PlayerPrefs.SetInt ("steering", 2);
		} else if (steeringcontrols == 2) {
			controls [0].gameObject.SetActive (true);
			controls [1].gameObject.SetActive (false);
			controls [2].gameObject.SetActive (false);
			PlayerPrefs.SetInt ("steering", 0);
		}

	}

	public void BallSelection()
	{
		// Shows the loaded interstitial and requests the next one before loading scene 1 behind
		// the loading image.
		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
		LoadingImage.SetActive (true);
		Application.LoadLevel (1);
	}

	public void RateGame( string link)
	{

		// The analytics singleton may be absent; the click is logged only when it exists, and the
		// link opens either way.
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Clicked Ad " + link);
		}


		Application.OpenURL(link);
	}

	public void MoreGames(string link)
	{
		Application.OpenURL(link);
	}

	public void  ShowUnityAd (string zone = "rewardedVideo")
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhanler;

		// Nothing happens unless the zone is ready and Unity Ads is initialized.
		if (Advertisements.IsReady (zone) && Advertisements.isInitialized) {
			Advertisements.Show (zone, options);
			Advertisements.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		}
	}

	private void AdCallbackhanler(ShowResult optionsResult)
	{
		switch (optionsResult)
		{
		case ShowResult.Finished:
			// Only a finished view pays: 200 coins are added, e.g. a MoneyCount of 350 becomes
			// 550; skipped or failed views only log.
			PlayerPrefs.SetInt("MoneyCount", PlayerPrefs.GetInt("MoneyCount", 0) + 200);
			break;

		case ShowResult.Skipped:
			Debug.Log("Ad Skipped");
			break;

		case ShowResult.Failed:
			Debug.Log ("Ad failed");
			break;
		}
	}

	/// <summary>
	/// Flips the "music" pref between 0 and 1 and applies it at once through the global
	/// AudioListener volume and the on/off icons.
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

	/// <summary>
	/// Sets NoAds, chapters 2 and 3, balls 1 to 8, sahne2 to sahne10 and unlocklevels all to 1, and
	/// disables AdMob ads.
	/// </summary>
	public void TestUnlockAll()
	{
		int x = PlayerPrefs.GetInt ("NoAds", 0);

		x = 1;

		PlayerPrefs.SetInt ("NoAds", x);
		AdmobAd.Instance ().DisableAd ();


		// "ChapterSelection" + 2 concatenates to the key "ChapterSelection2".
		PlayerPrefs.SetInt ("ChapterSelection" + 2, 1);
		PlayerPrefs.SetInt ("ChapterSelection" + 3, 1);


		PlayerPrefs.SetInt ("IsBall1Bought?", 1);
		PlayerPrefs.SetInt ("IsBall2Bought?", 1);
		PlayerPrefs.SetInt ("IsBall3Bought?", 1);
		PlayerPrefs.SetInt ("IsBall4Bought?", 1);
		PlayerPrefs.SetInt ("IsBall5Bought?", 1);
		PlayerPrefs.SetInt ("IsBall6Bought?", 1);
		PlayerPrefs.SetInt ("IsBall7Bought?", 1);
		PlayerPrefs.SetInt ("IsBall8Bought?", 1);


		PlayerPrefs.SetInt ("sahne2", 1);
		PlayerPrefs.SetInt ("sahne3", 1);
		PlayerPrefs.SetInt ("sahne4", 1);
		PlayerPrefs.SetInt ("sahne5", 1);
		PlayerPrefs.SetInt ("sahne6", 1);
		PlayerPrefs.SetInt ("sahne7", 1);
		PlayerPrefs.SetInt ("sahne8", 1);
		PlayerPrefs.SetInt ("sahne9", 1);
		PlayerPrefs.SetInt ("sahne10", 1);
		PlayerPrefs.SetInt ("unlocklevels",1);

	}
}
