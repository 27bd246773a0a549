// Stand-in for Unity's Vector2.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Normalize zeroes lengths at or below 1E-05.
	/// </summary>
	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public void Normalize()
		{
			float m = (float)Math.Sqrt(this.x * this.x + this.y * this.y);
			if (m > 1E-05f)
			{
				this.x /= m;
				this.y /= m;
			}
			else
			{
				this.x = 0f;
				this.y = 0f;
			}
		}
	}
}
