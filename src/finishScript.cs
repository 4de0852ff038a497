using UnityEngine;

/// <summary>
/// Sits on a level's finish. The first time the ball enters it, the level is done: its reward is
/// paid and the next level of the chapter is unlocked.
/// </summary>
public class finishScript : MonoBehaviour {

	public static bool LevelDone = false;

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player" && !LevelDone) {
			LevelDone = true;

			// LevelSelection saved the reward before loading the level.
			PlayerPrefs.SetInt ("MoneyCount", PlayerPrefs.GetInt ("MoneyCount", 0) + PlayerPrefs.GetInt ("MissionReward", 0));

			int chapterNo = PlayerPrefs.GetInt ("ChapterNo", 1);
			// Chapter 1 has 15 levels, chapters 2 to 4 have 5.
			int lastLevel = chapterNo == 1 ? 15 : 5;
			int nextLevel = System.Math.Min (PlayerPrefs.GetInt ("LevelNo", 1) + 1, lastLevel);

			if (nextLevel > PlayerPrefs.GetInt ("NoOfLevelsUnlocked" + chapterNo, 1)) {
				PlayerPrefs.SetInt ("NoOfLevelsUnlocked" + chapterNo, nextLevel);
			}
		}
	}
}
