// Stand-in for Unity's Screen: a portrait phone screen in pixels, settable by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 480;

		public static int height = 800;
	}
}
