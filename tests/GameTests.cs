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

	static GameObject Panel (bool active = true)
	{
		GameObject panel = new GameObject ("panel");
		panel.SetActive (active);
		return panel;
	}

	// The main menu as its scene wires it.
	static InterstitialAd Menu ()
	{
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
		shop.gameObject.SendMessage ("Start");
		return shop;
	}

	[Fact]
	public void BuyBallPaysWithEnoughMoneyAndShowsNotEnoughMoneyOtherwise ()
	{
		PlayerPrefs.SetInt ("MoneyCount", 600);
		BallSelection shop = Shop ();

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

	[Fact]
	public void MenuShowsOneHouseAdAfterTheDelay ()
	{
		PlayerPrefs.SetInt ("FirstTime", 1);
		InterstitialAd menu = Menu ();
		menu.gameObject.SendMessage ("Start");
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

		PlayerPrefs.SetInt ("NoAds", 1);
		AdmobAd.Instance ().LoadInterstitialAd (true);
		shop.SelectionChapter (1);
		Assert.Equal (1, AdmobAd.instance.shown);
	}
}
