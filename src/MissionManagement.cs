/*
 * Activates MissionStuff entry LevelNo - 1 from PlayerPrefs, plus instructions on level 1; LevelNo
 * must fit the array.
 */
using UnityEngine;


public class MissionManagement : MonoBehaviour {

	public GameObject[] MissionStuff;
	public GameObject instrustions;
	void Start () {

		int roundNo;

		roundNo = PlayerPrefs.GetInt ("LevelNo", 1);

		if (roundNo == 1) {
			instrustions.gameObject.SetActive (true);
		}
		MissionStuff [roundNo - 1].SetActive (true);
	}

	void Update () {
	
	}
}
