// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no ad is fetched or played; a
// shown ad reports the viewer's outcome at once.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;
		// How the viewer ends the ads shown; the host may say Skipped or Failed.
		public static ShowResult viewerResult = ShowResult.Finished;

		public static void Initialize (string gameId, bool testMode = false)
		{
			isInitialized = true;
		}

		public static bool IsReady (string zone)
		{
			return isInitialized;
		}

		public static void Show (string zone, ShowOptions options)
		{
			options.resultCallback (viewerResult);
		}
	}
}
