// Stand-in for Unity's Input: a key pressed through the host reads true for one frame.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}
	}
}
