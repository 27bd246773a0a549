// Stand-in for Unity's immediate-mode GUI: the texts drawn in this frame's OnGUI are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			GUI.labels.Add(text);
		}
	}
}
