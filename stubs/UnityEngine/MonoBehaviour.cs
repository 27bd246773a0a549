// Stand-in for Unity's MonoBehaviour: the host's frame loop calls its Awake, Start, Update and OnGUI
// (found by name, as Unity does), and steps the coroutines it starts.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awakened;

		internal bool started;

		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!this.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + this.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(routine);
			c.Step();
			if (!c.done)
			{
				this.coroutines.Add(c);
			}
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Host.FindMethod(this.GetType(), methodName);
			return this.StartCoroutine((IEnumerator)Host.Call(this, m, null));
		}

		internal override void Adopt(GameObject go)
		{
			base.Adopt(go);
			this.awakened = false;
			this.started = false;
			this.coroutines = new List<Coroutine>();
		}

		internal override void OnActiveChanged(bool active)
		{
			// Deactivating a GameObject stops the coroutines of its behaviours.
			if (!active)
			{
				this.coroutines.Clear();
			}
		}

		internal void StepCoroutines()
		{
			foreach (Coroutine c in this.coroutines.ToArray())
			{
				c.Step();
				if (c.done)
				{
					this.coroutines.Remove(c);
				}
			}
		}
	}
}
