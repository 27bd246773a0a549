// Stand-in for Unity's GameObject: a named holder of components under a Transform, active or not.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Lists components with the Transform first, registers with Host, and reports hierarchy
	/// activity flips to components through ChangeActive.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool selfActive = true;

		internal bool keptOnLoad;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Transform t = new Transform();
			t.Adopt(this);
			this.components.Add(t);
			Host.objects.Add(this);
			foreach (Type type in components)
			{
				this.AddComponent(type);
			}
		}

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool active
		{
			get { return this.selfActive; }
			set { this.SetActive(value); }
		}

		public bool activeSelf
		{
			get { return this.selfActive; }
		}

		public bool activeInHierarchy
		{
			get { return this.selfActive && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			this.ChangeActive(delegate { this.selfActive = value; });
		}

		public void SetActiveRecursively(bool value)
		{
			this.ChangeActive(delegate
			{
				foreach (GameObject go in this.Subtree())
				{
					go.selfActive = value;
				}
			});
		}

		/// <summary>
		/// Runs change, then tells the components of each object below this one whose activity in
		/// the hierarchy it turned (deactivation stops coroutines, activation plays particles).
		/// </summary>
		internal void ChangeActive(Action change)
		{
			List<GameObject> tree = this.Subtree();
			bool[] before = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++)
			{
				before[i] = tree[i].activeInHierarchy;
			}
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now != before[i])
				{
					foreach (Component c in tree[i].components.ToArray())
					{
						c.OnActiveChanged(now);
					}
				}
			}
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> tree = new List<GameObject>();
			tree.Add(this);
			for (int i = 0; i < tree.Count; i++)
			{
				foreach (Transform child in tree[i].transform.children)
				{
					tree.Add(child.gameObject);
				}
			}
			return tree;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			// Awake waits for the next Host.Frame, unlike Unity, which calls it within
			// AddComponent on active objects.
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Adopt(this);
			this.components.Add(c);
			if (this.activeInHierarchy)
			{
				c.OnActiveChanged(true);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in this.components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in this.components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in this.components)
			{
				if (c.GetType().Name == type)
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Looks in this object first, then in its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			// Inactive objects are searched too, unlike Unity, which returns only components on
			// active objects.
			T found = this.GetComponent<T>();
			if (found != null)
			{
				return found;
			}
			foreach (Transform child in this.transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Calls the named method, with value when it takes one, on every behaviour of an active
		/// object that has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!this.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in this.components.ToArray())
			{
				if (!(c is MonoBehaviour))
				{
					continue;
				}
				// No receiver is silent here, while Unity by default logs an error.
				MethodInfo m = Host.FindMethod(c.GetType(), methodName);
				if (m != null)
				{
					Host.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}

		public void SendMessage(string methodName)
		{
			this.SendMessage(methodName, null);
		}
	}
}
