// Stand-in for the Standard Assets' cross-platform input: BoatAi only names its namespace, so it
// holds an empty class.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
	}
}
