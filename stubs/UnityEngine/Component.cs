// Stand-in for Unity's Component: belongs to one GameObject and reaches its siblings.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject owner;

		public GameObject gameObject
		{
			get { return this.owner; }
		}

		public Transform transform
		{
			get { return this.owner.transform; }
		}

		public override string name
		{
			get { return this.owner.name; }
			set { this.owner.name = value; }
		}

		public T GetComponent<T>()
		{
			return this.owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return this.owner.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return this.owner.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return this.owner.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName, object value)
		{
			this.owner.SendMessage(methodName, value);
		}

		internal virtual void Adopt(GameObject go)
		{
			this.owner = go;
			this.destroyed = false;
		}

		/// <summary>
		/// Called on a copy made by Instantiate once its references point into the copy.
		/// </summary>
		internal virtual void OnCloned()
		{
		}

		/// <summary>
		/// Called when the component's GameObject becomes active or inactive in the hierarchy.
		/// </summary>
		internal virtual void OnActiveChanged(bool active)
		{
		}

		/// <summary>
		/// Called once a frame for engine components (particles) on active objects.
		/// </summary>
		internal virtual void EngineTick()
		{
		}
	}
}
