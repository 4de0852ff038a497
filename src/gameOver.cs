using UnityEngine;

/// <summary>
/// Once GameIsOver is set (BoxChecker does it), shows the game-over panel and stops time, as
/// pause does. BallUserControl.resume clears the flag.
/// </summary>
public class gameOver : MonoBehaviour {

	public static bool GameIsOver = false;
	public GameObject GameOverPanel;

	void Start () {
		// Static, so it would carry over a restart; a reloaded level opens in play.
		GameIsOver = false;
	}

	void Update () {

		if (GameIsOver) {
			GameOverPanel.SetActive (true);
			Time.timeScale = 0f;
		}
	}
}
