// Stand-in for Unity's Transform: parent and children; position is the parent's position plus
// localPosition (scale and rotation are kept but do not enter positions).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		private Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return (this.parentTransform == null) ? this.localPosition : this.parentTransform.position + this.localPosition; }
			set { this.localPosition = (this.parentTransform == null) ? value : value - this.parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 world = this.position;
				this.gameObject.ChangeActive(delegate { this.Attach(value); });
				this.position = world;
			}
		}

		public Transform root
		{
			get { return (this.parentTransform == null) ? this : this.parentTransform.root; }
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public int GetChildCount()
		{
			return this.children.Count;
		}

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		/// <summary>
		/// Turns the transform by angle radians about axis, through its own position.
		/// </summary>
		public void RotateAround(Vector3 axis, float angle)
		{
			this.localRotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * this.localRotation;
		}

		internal void Attach(Transform newParent)
		{
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}
	}
}
