// Stand-in for Unity's Texture: an image handle; no pixels are kept.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
