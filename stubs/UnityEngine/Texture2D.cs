// Stand-in for Unity's Texture2D: a sized image handle; no pixels are kept.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public int width;

		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
