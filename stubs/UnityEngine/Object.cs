// Stand-in for Unity's UnityEngine.Object: a name, Destroy, DontDestroyOnLoad and Instantiate.
// A destroyed object compares equal to null and converts to false, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		internal bool destroyed;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!ReferenceEquals(o, null))
			{
				Host.QueueDestroy(o);
			}
		}

		public static void DestroyImmediate(Object o)
		{
			if (!ReferenceEquals(o, null))
			{
				Host.DestroyNow(o);
			}
		}

		/// <summary>
		/// Keeps the root GameObject of o when a level is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null && o is Component)
			{
				go = ((Component)o).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.keptOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null)
			{
				source = ((Component)original).gameObject;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Object.CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Object.Instantiate(original);
			Transform t = (copy is GameObject) ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.localRotation = rotation;
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects)
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				// Only components are searched, so FindObjectsOfType<GameObject> gives an empty
				// array in this stub, unlike Unity, which returns the active GameObjects.
				foreach (Component c in go.components)
				{
					if (c is T)
					{
						found.Add((T)(Object)c);
					}
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Copies a GameObject with its children and components; the copies' fields keep the
		/// source's values, and references into the copied hierarchy point at the copies.
		/// </summary>
		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy is made under an inactive holder, then moved out, so that its components
			// hear of their activation once they are complete.
			GameObject holder = new GameObject("clone holder");
			holder.selfActive = false;
			GameObject copy = Object.CloneObjects(source, holder.transform, map);
			foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
			{
				if (pair.Value is Component && !(pair.Value is Transform))
				{
					Object.Remap((Component)pair.Value, map);
					((Component)pair.Value).OnCloned();
				}
			}
			copy.transform.parent = parent;
			Host.DestroyNow(holder);
			return copy;
		}

		private static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.selfActive = source.selfActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			if (parent != null)
			{
				copy.transform.Attach(parent);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				// Every field is copied, private and unserialized ones included, unlike Unity,
				// whose Instantiate copies only serialized fields and leaves the others at their
				// initial values.
				Component clone = (Component)c.MemberwiseClone();
				clone.Adopt(copy);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				Object.CloneObjects(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		private static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object && map.ContainsKey((Object)value))
					{
						f.SetValue(c, map[(Object)value]);
					}
					else if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
					{
						Array copy = (Array)((Array)value).Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							Object item = copy.GetValue(i) as Object;
							if (!ReferenceEquals(item, null) && map.ContainsKey(item))
							{
								copy.SetValue(map[item], i);
							}
						}
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
