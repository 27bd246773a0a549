// Stand-in for Unity's TextAsset: the text of a shipped data file.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}
}
