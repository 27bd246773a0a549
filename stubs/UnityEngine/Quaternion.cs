// Stand-in for Unity's Quaternion: identity, product, AngleAxis and Euler angles in degrees
// (applied about z, then x, then y, as in Unity).
using System;

namespace UnityEngine
{
	/// <summary>
	/// The eulerAngles getter reads back the z, then x, then y turn that the setter builds; Degrees
	/// moves negative angles into [0, 360), so -30 degrees reads as 330.
	/// </summary>
	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public Vector3 eulerAngles
		{
			get
			{
				float sinX = Mathf.Clamp(2f * (this.w * this.x - this.y * this.z), -1f, 1f);
				float ex = (float)Math.Asin(sinX);
				float ey = (float)Math.Atan2(2f * (this.x * this.z + this.w * this.y), 1f - 2f * (this.x * this.x + this.y * this.y));
				float ez = (float)Math.Atan2(2f * (this.x * this.y + this.w * this.z), 1f - 2f * (this.x * this.x + this.z * this.z));
				return new Vector3(Quaternion.Degrees(ex), Quaternion.Degrees(ey), Quaternion.Degrees(ez));
			}
			set
			{
				Quaternion q = Quaternion.AngleAxis(value.y, new Vector3(0f, 1f, 0f)) * Quaternion.AngleAxis(value.x, new Vector3(1f, 0f, 0f)) * Quaternion.AngleAxis(value.z, new Vector3(0f, 0f, 1f));
				this.x = q.x;
				this.y = q.y;
				this.z = q.z;
				this.w = q.w;
			}
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double half = angle * Mathf.Deg2Rad / 2.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		private static float Degrees(float radians)
		{
			float d = radians * Mathf.Rad2Deg;
			return (d < 0f) ? d + 360f : d;
		}
	}
}
