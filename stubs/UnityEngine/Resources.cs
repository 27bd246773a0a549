// Stand-in for Unity's Resources: Load(name) reads the shipped file Resources/<name>.* next to
// the built assembly; null when there is none.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string name)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string dir = Path.Combine(folder, Path.GetDirectoryName(name));
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(name) + ".*"))
			{
				TextAsset asset = new TextAsset();
				asset.name = Path.GetFileName(name);
				asset.text = File.ReadAllText(file);
				return asset;
			}
			return null;
		}
	}
}
