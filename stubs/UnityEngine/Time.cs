// Stand-in for Unity's Time: the host advances time by a fixed deltaTime after each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time;

		public static float deltaTime = 0.02f;

		public static int frameCount;
	}
}
