// Stand-in for the AdMob plug-in's AdmobAd: no ad network; it keeps whether an interstitial is
// loaded and counts the ones it showed.
public class AdmobAd
{
	public static AdmobAd instance = new AdmobAd ();

	bool loaded;
	public bool disabled;
	public int shown;

	public static AdmobAd Instance ()
	{
		return instance;
	}

	// The flag's meaning is the plug-in's own; the stand-in does not use it.
	public void LoadInterstitialAd (bool flag)
	{
		loaded = true;
	}

	public void ShowInterstitialAd ()
	{
		if (loaded && !disabled) {
			shown++;
			loaded = false;
		}
	}

	public void DisableAd ()
	{
		disabled = true;
	}
}
