// Stand-in for Unity's AudioClip: a named sound; no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
