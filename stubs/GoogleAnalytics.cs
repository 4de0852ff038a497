// Stand-in for the Google Analytics plug-in: nothing is sent; LogScreen keeps the screen names.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public List<string> screens = new List<string> ();

	void Awake ()
	{
		instance = this;
	}

	public void LogScreen (string title)
	{
		screens.Add (title);
	}
}
