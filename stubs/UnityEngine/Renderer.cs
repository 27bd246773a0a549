// Stand-in for Unity's Renderer: holds the object's own material; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void OnCloned()
		{
			this.material = new Material(this.material);
		}
	}
}
