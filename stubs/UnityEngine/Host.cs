// The host's side of the Unity stand-in: what the engine does around the game's scripts. The
// example and the tests build scenes in code and call Frame to run them, as the player would.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();

		private static List<Object> toDestroy = new List<Object>();

		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		private static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// One frame: Awake once for components that came alive on active objects, Start once
		/// before the first Update, Update, particles, coroutines, OnGUI, the frame's Destroys,
		/// then time moves on by Time.deltaTime.
		/// </summary>
		public static void Frame()
		{
			Host.keysDown = Host.keysPressed;
			Host.keysPressed = new HashSet<KeyCode>();
			List<Component> live = new List<Component>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					live.AddRange(go.components);
				}
			}
			foreach (Component c in live)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awakened && b.gameObject.activeInHierarchy)
				{
					b.awakened = true;
					Host.Send(b, "Awake");
				}
			}
			foreach (Component c in live)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (Host.Runs(b) && !b.started && b.awakened)
				{
					b.started = true;
					Host.Send(b, "Start");
				}
			}
			foreach (Component c in live)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (Host.Runs(b) && b.started)
				{
					Host.Send(b, "Update");
				}
			}
			foreach (Component c in live)
			{
				if (c && c.gameObject.activeInHierarchy)
				{
					c.EngineTick();
				}
			}
			foreach (Component c in live)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b && b.gameObject.activeInHierarchy)
				{
					b.StepCoroutines();
				}
			}
			GUI.labels.Clear();
			foreach (Component c in live)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (Host.Runs(b) && b.started)
				{
					Host.Send(b, "OnGUI");
				}
			}
			List<Object> destroying = Host.toDestroy;
			Host.toDestroy = new List<Object>();
			foreach (Object o in destroying)
			{
				Host.DestroyNow(o);
			}
			Host.keysDown.Clear();
			Time.frameCount++;
			Time.time += Time.deltaTime;
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Host.Frame();
			}
		}

		public static void RunSeconds(float seconds)
		{
			Host.RunFrames((int)Math.Ceiling(seconds / Time.deltaTime - 0.001f));
		}

		/// <summary>
		/// The key reads as pressed through Input.GetKeyDown during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			Host.keysPressed.Add(key);
		}

		/// <summary>
		/// NGUI's touch on a widget: OnClick is sent to the object's behaviours.
		/// </summary>
		public static void Click(GameObject go)
		{
			go.SendMessage("OnClick", null);
		}

		/// <summary>
		/// The phone sends the application to the background (true) or brings it back (false).
		/// </summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				go.SendMessage("OnApplicationPause", paused);
			}
		}

		/// <summary>
		/// Ends every object and forgets the saved preferences, as a fresh start of the app.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				Host.DestroyNow(go);
			}
			Host.toDestroy.Clear();
			Host.keysPressed.Clear();
			PlayerPrefs.DeleteAll();
			GUI.labels.Clear();
			Application.systemLanguage = SystemLanguage.English;
			Application.loadedLevelName = null;
		}

		internal static void LoadLevel(string name)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.transform.parent == null && !go.keptOnLoad)
				{
					Host.toDestroy.Add(go);
				}
			}
		}

		internal static void QueueDestroy(Object o)
		{
			Host.toDestroy.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
			{
				return;
			}
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (GameObject g in go.Subtree())
				{
					foreach (Component c in g.components)
					{
						c.OnActiveChanged(false);
						c.destroyed = true;
					}
					g.destroyed = true;
					Host.objects.Remove(g);
				}
				go.transform.Attach(null);
			}
			else if (o is Component && !(o is Transform))
			{
				Component c = (Component)o;
				c.OnActiveChanged(false);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
			{
				o.destroyed = true;
			}
		}

		private static bool Runs(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void Send(MonoBehaviour b, string name)
		{
			MethodInfo m = Host.FindMethod(b.GetType(), name);
			if (m == null)
			{
				return;
			}
			object result = Host.Call(b, m, null);
			if (result is System.Collections.IEnumerator)
			{
				b.StartCoroutine((System.Collections.IEnumerator)result);
			}
		}

		/// <summary>
		/// A method of the given name declared on the type or a base class, public or not.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (Host.methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			Host.methods[key] = found;
			return found;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
