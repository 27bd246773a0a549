// Stand-in for Unity's GUIStyle: the look of a GUI text; nothing is drawn.
namespace UnityEngine
{
	public class GUIStyle
	{
	}
}
