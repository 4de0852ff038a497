using UnityEngine;

public class BallToPlayWith : MonoBehaviour
{
    /*This is the script that puts the texture on the ball before starting the level */
    public Texture[] textures;

    // Use this for initialization
    void Awake()
    {
        int SelectedBallNo = PlayerPrefs.GetInt("SelectedBall", 0);
        GetComponent<Renderer>().material.mainTexture = textures[SelectedBallNo];
        if (GoogleAnalytics.instance)
        {
            // Logs a 1-based number: index 0 is reported as "Ball No 1".
            GoogleAnalytics.instance.LogScreen("Playing With Ball No " + (SelectedBallNo + 1));
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeBall()
    {
        int SelectedBallNo = PlayerPrefs.GetInt("SelectedBall", 0);

        GetComponent<Renderer>().material.mainTexture = textures[SelectedBallNo];
    }
}
