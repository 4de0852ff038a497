using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ControlFreak2;

public class BallSelection : MonoBehaviour {

	//The following section is about ball selection and buying section
	public static int BallNumber=0;
	public GameObject[] Ball; //Array of balls are used to keep balls in a list.
	public Button BuyBtn; //This is the buy button.
	public Button SelectBtn; 
	public GameObject NotEnoughMoney; //This is the panel that pops up when the player does not have enough money to buy a ball.
	public GameObject PricePanel; //Price panel is the panel that holds the price text.
	public GameObject loadingImage; //This is the loading screen player see between selection balls and chapters, and chapters and the game.

	public GameObject MenuPanel; //Everything on the screen, except the background prefab is the MenuPanel.

	public Text MoneyTxt;
	public Text BallPriceText;
	public AudioClip BuySound;
	public AudioSource audio;


	private int Money;
	/// <summary>
	/// Index n is read from key "IsBall{n+1}Bought?", e.g. index 1 uses "IsBall2Bought?". Only
	/// indexes 0 to 10 are ever filled; higher slots stay 0 and count as not bought.
	/// </summary>
	private int[] CarBought=new int[15];

	//The following is the section about Chapter Selection.
	public GameObject Cylinder;
	private float Speed=10f;
	public GameObject[] BuyChapter;
	public GameObject ChapterSelectionPanel;


	/// <summary>
	/// Indexed by BallNumber, so it needs an entry for every ball in Ball.
	/// </summary>
	public int[] BallPrice;

	public GameObject BallInAppPanel;
	public Text BallInAppPrice;
	//In public void Start(), the game initialize money variable from the PlayerPrefs, and shows the current balance at the top of the main menu screen as MoneyTxt.text.
	// Use this for initialization
	void Start () {
		// The scene is expected to start with only Ball[0] active, matching this index.
		BallNumber=0;
		// Ads are only initialized on devices Unity Ads supports; the second argument false turns
		// test mode off.
		if (Advertisement.isSupported)/*checking if the device is supported by Unity Ads*/
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);/* Initializing Unity Ads by calling Advertisement.Initialize. 
FirstParameter is the GameId where "SecondParameter(false)" is the testMode. */
		}
		// A stored 0 means sound on; any other value mutes everything through the global listener
		// volume.
		int vMute=PlayerPrefs.GetInt("music",0);
		
		if(vMute==0)
		{
			AudioListener.volume=1;
		}
		else
		{
			AudioListener.volume=0;
		}
		Money=PlayerPrefs.GetInt("MoneyCount",0);
        MoneyTxt.text = "$" + Money;
		
		
	}

    public static BallSelection vSelectionInstance;

	//The second pates is in update() function. The function records purchasing data for all the balls, if ball is bought game registers 1 for its index. 
	void Update () {
		// Defaults to 1, so the first ball is owned from the first launch.
		CarBought[0]=PlayerPrefs.GetInt("IsBall1Bought?",1);


		CarBought[1]=PlayerPrefs.GetInt("IsBall2Bought?",0);
		
		CarBought[2]=PlayerPrefs.GetInt("IsBall3Bought?",0);

		CarBought[3]=PlayerPrefs.GetInt("IsBall4Bought?",0);


		CarBought[4]=PlayerPrefs.GetInt("IsBall5Bought?",0);

			
		CarBought[5]=PlayerPrefs.GetInt("IsBall6Bought?",0);

		CarBought[6]=PlayerPrefs.GetInt("IsBall7Bought?",0);

		CarBought[7]=PlayerPrefs.GetInt("IsBall8Bought?",0);
		
		CarBought[8]=PlayerPrefs.GetInt("IsBall9Bought?",0);
		
		CarBought[9]=PlayerPrefs.GetInt("IsBall10Bought?",0);
		
		CarBought[10]=PlayerPrefs.GetInt("IsBall11Bought?",0);
		
		Money=PlayerPrefs.GetInt("MoneyCount",0);

        // A fixed step per frame, so the spin speed depends on the frame rate.
        Cylinder.transform.Rotate(0f, -0.2f, 0f);

        if (CF2Input.GetKey(KeyCode.Escape))
        {
            // The loading image is shown before the load so it stays visible while scene 0 loads.
            loadingImage.gameObject.SetActive(true);
            Application.LoadLevel(0);
        }

        MoneyTxt.text = "" + Money;

        //if the ball is bought, Buy Button gets disable and Select button gets activate. 
        if (CarBought[BallNumber] == 0)
        {
            // Balls 8 and 10 also show an in-app price panel, alongside their in-game price.
            switch (BallNumber)
            {
                case 8:
                    BallInAppPanel.SetActive(true);
                    BallInAppPrice.text = "$4.99";
                    break;
                case 10:
                    BallInAppPanel.SetActive(true);
                    BallInAppPrice.text = "$19.99";
                    break;
                default:
                    Debug.Log("hids");
                    BallInAppPanel.SetActive(false);
                    break;
            }

            PricePanel.gameObject.SetActive(true);
            BallPriceText.text = "$" + BallPrice[BallNumber];
            BuyBtn.gameObject.SetActive(true);
            SelectBtn.gameObject.SetActive(false);
        }
        else
        {

            BallInAppPanel.SetActive(false);
            PricePanel.gameObject.SetActive(false);
            BuyBtn.gameObject.SetActive(false);
            SelectBtn.gameObject.SetActive(true);
        }
	}

    /// <summary>
    /// Wraps around. With 11 balls, pressing next on index 10 goes to 0. Exactly one ball stays
    /// active as long as only Ball[BallNumber] was active before.
    /// </summary>
    public void NextBall()
    {
        if (BallNumber != Ball.Length - 1)/*in this if condition it checks the last index of the Ball array, if basll is not the last ball, game increments the 
		BallNumber by one. if it is the last ball in the array, the game sets BallNumber zero and activates the first ball in the array.(It is going to create a circular
		like movement in the game.)*/
        {
            BallNumber++;
            /*Activating the ball on which player navigates, and sets the gameobject in the array gaode back to false*/
            Ball[BallNumber].gameObject.SetActive(true);
            Ball[BallNumber - 1].gameObject.SetActive(false);

        }
        else
        {
            /*working director to deactivate the last ball, play at the first ball*/
            Ball[BallNumber].gameObject.SetActive(false);
            BallNumber = 0;
            Ball[BallNumber].gameObject.SetActive(true);
        }
    }
	/// <summary>
	/// Mirror of NextBall: from index 0 it wraps to the last ball.
	/// </summary>
	public void PreviousBall()
    {
        if (BallNumber != 0)
        {
            BallNumber--;
            /*Activating the ball on which player navigates, and sets the gameobject in the array gaode back to false*/
            Ball[BallNumber].gameObject.SetActive(true);
            Ball[BallNumber + 1].gameObject.SetActive(false);
        }
        else
        {
            /*working director to deactivate the last ball, play at the first ball*/
            Ball[BallNumber].gameObject.SetActive(false);
            BallNumber = Ball.Length-1;
            Ball[BallNumber].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Index 0 has no branch because it is owned by default; indexes above 10 have no branch
    /// either. On success, money and the flag are written to PlayerPrefs, because Update reloads
    /// both from there every frame.
    /// </summary>
    public void BuyBall()
    {
        if (BallNumber == 1)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();

                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall2Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {/*if user does not have any money to buy a specific ball, the NotEnoughMoney panel pops up. In this panel user has an "Okey" button, when 
			  pressed it gets back to main mennu screen.*/
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 2)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall3Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 3)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall4Bought?", 1);      
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 4)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall5Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 5)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall6Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 6)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall7Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 7)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall8Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 8)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall9Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 9)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall10Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
        if (BallNumber == 10)
        {
            if (Money >= BallPrice[BallNumber])
            {
                audio.clip = BuySound;
                audio.Play();
                Money = Money - BallPrice[BallNumber];
                PlayerPrefs.SetInt("MoneyCount", Money);
                PlayerPrefs.SetInt("IsBall11Bought?", 1);
                CarBought[BallNumber] = 1;
            }
            else
            {
                NotEnoughMoney.gameObject.SetActive(true);
                MenuPanel.gameObject.SetActive(false);
            }
        }
    }
	public void SelectedBall()
    {
        /*pressing the Tap to Select button triggers, that funtion, PlayerPrefs the number of ball in that game prefs.  */
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Playing with Ball Number" + BallNumber);
        }

        // BallToPlayWith reads this index in the level to choose the texture, so it must be a
        // valid index into its textures array.
        PlayerPrefs.SetInt("SelectedBall", BallNumber);
    }

    public void SelectionChapter(int ChapterNo)
    {
        /* The following function triggers in the chapter selection screen, it does the same to that ball selection screen.
        it looks at the if the chapter is bought, if it is bought, register the player choice and open the chpater. else send the player to for in-app purchasing. */
        PlayerPrefs.SetInt("ChapterSelection" + 1, 1);

        // Chapters count from 1. A chapter is playable only when its key holds 1.
        if (PlayerPrefs.GetInt("ChapterSelection" + ChapterNo, 0) == 1)
        {
			//This is the loading screen window. In Ball selection screen player only sees a loading screen window when it clicks 'Tap to Play'' and ads plays.
            loadingImage.gameObject.SetActive(true);
            ShowInterstitial();
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Playing with Chapter " + ChapterNo);
            }
			
            PlayerPrefs.SetInt("ChapterNo", ChapterNo);
            // Reset here because the static value would otherwise carry into the next visit to
            // this menu.
            BallNumber = 0;
            Application.LoadLevel(2);
        }
        else
        {
            // Chapter 2 maps to BuyChapter[0]. Chapter 1 never reaches this line because it is
            // always unlocked.
            BuyChapter[ChapterNo - 2].gameObject.SetActive(true);
            ChapterSelectionPanel.gameObject.SetActive(false);
        }
    }

    private void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {

            AdmobAd.Instance().ShowInterstitialAd();

            AdmobAd.Instance().LoadInterstitialAd(true);
        }
    }

    public void Back()
    {
        loadingImage.gameObject.SetActive(true);
        Application.LoadLevel(0);
    }


    //After a video is played, this function adds 200 as money to the player balance. 

    public void ShowUnityAd(string zone = "rewardedVideo")
    {

        ShowOptions options = new ShowOptions();
        // The callback is set before Show so the result of this viewing reaches AdCallbackhanler.
        options.resultCallback = AdCallbackhanler;

        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady(zone) && Advertisement.isInitialized)
        {
            Advertisement.Show(zone, options);
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
    }



    //This is the result call back method to check if the user watched the ad or finished ad.  
    void AdCallbackhanler(ShowResult optionsResult)
    {
        switch (optionsResult)
        {
            case ShowResult.Finished:
                // Written to PlayerPrefs rather than the Money field; Update picks up the new
                // total on its next frame. Example: 300 becomes 500.
                PlayerPrefs.SetInt("MoneyCount", PlayerPrefs.GetInt("MoneyCount", 0) + 200);
                break;
            // Skipped or failed ads give no reward.
            case ShowResult.Skipped:

                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:

                Debug.Log("Ad failed");
                break;
        }

    }

    //This function updates buying and money data when player returns from video session.
    public void BallPurchasingResult()
    {
        Debug.Log("wtf");
        CarBought[0] = PlayerPrefs.GetInt("IsBall1Bought?", 1);


        CarBought[1] = PlayerPrefs.GetInt("IsBall2Bought?", 0);

        CarBought[2] = PlayerPrefs.GetInt("IsBall3Bought?", 0);

        CarBought[3] = PlayerPrefs.GetInt("IsBall4Bought?", 0);


        CarBought[4] = PlayerPrefs.GetInt("IsBall5Bought?", 0);


        CarBought[5] = PlayerPrefs.GetInt("IsBall6Bought?", 0);

        CarBought[6] = PlayerPrefs.GetInt("IsBall7Bought?", 0);

        CarBought[7] = PlayerPrefs.GetInt("IsBall8Bought?", 0);

        CarBought[8] = PlayerPrefs.GetInt("IsBall9Bought?", 0);

        CarBought[9] = PlayerPrefs.GetInt("IsBall10Bought?", 0);

        CarBought[10] = PlayerPrefs.GetInt("IsBall11Bought?", 0);
			

    }

}
