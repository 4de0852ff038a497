using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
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
		Time.timeScale = 1f;
		AdmobAd.instance = new AdmobAd ();
		Advertisement.isInitialized = false;
		Advertisement.viewerResult = ShowResult.Finished;
	}

	// A scene object holding one component.
	static T Make<T> () where T : Component, new()
	{
		return new GameObject (typeof (T).Name).AddComponent<T> ();
	}

	static GameObject Panel ()
	{
		return new GameObject ("panel");
	}

	[Fact]
	public void BuyBallPaysWithEnoughMoneyAndShowsNotEnoughMoneyOtherwise ()
	{
		BallSelection shop = Make<BallSelection> ();
		shop.MoneyTxt = Make<Text> ();
		shop.audio = Make<AudioSource> ();
		shop.NotEnoughMoney = Panel ();
		shop.NotEnoughMoney.SetActive (false);
		shop.MenuPanel = Panel ();
		shop.BallPrice = new int[] { 0, 500, 1000 };
		PlayerPrefs.SetInt ("MoneyCount", 600);
		shop.gameObject.SendMessage ("Start");

		BallSelection.BallNumber = 1;
		shop.BuyBall ();
		Assert.Equal (100, PlayerPrefs.GetInt ("MoneyCount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("IsBall2Bought?"));
		Assert.True (shop.audio.isPlaying);

		BallSelection.BallNumber = 2;
		shop.BuyBall ();
		Assert.Equal (100, PlayerPrefs.GetInt ("MoneyCount"));
		Assert.Equal (0, PlayerPrefs.GetInt ("IsBall3Bought?"));
		Assert.True (shop.NotEnoughMoney.activeSelf);
		Assert.False (shop.MenuPanel.activeSelf);
	}
}
