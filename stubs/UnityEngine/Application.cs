// Stand-in for Unity's Application: the system language (set by the host) and level loading,
// which ends every object not kept by DontDestroyOnLoad at the end of the frame and records the
// level's name; scenes are not rebuilt.
namespace UnityEngine
{
	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Application.loadedLevelName = name;
			Host.LoadLevel(name);
		}
	}
}
