// Stand-in for Unity's Camera: a plain orthographic mapping between the world around the camera's
// position and the screen's pixels (orthographicSize is half the view's height in world units).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		private float PixelsPerUnit
		{
			get { return Screen.height / (2f * this.orthographicSize); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = this.transform.position;
			return new Vector3((position.x - eye.x) * this.PixelsPerUnit + Screen.width / 2f, (position.y - eye.y) * this.PixelsPerUnit + Screen.height / 2f, position.z - eye.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = this.transform.position;
			return new Vector3((position.x - Screen.width / 2f) / this.PixelsPerUnit + eye.x, (position.y - Screen.height / 2f) / this.PixelsPerUnit + eye.y, position.z + eye.z);
		}
	}
}
