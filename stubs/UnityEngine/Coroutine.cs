// Stand-in for Unity's Coroutine: runs to its first yield when started, then one step a frame
// once what it waits for is over (null: the next frame; WaitForSeconds).
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		private IEnumerator routine;

		private float resumeAt;

		private int stepFrame = -1;

		internal bool done;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal void Step()
		{
			if (this.done || this.stepFrame == Time.frameCount || Time.time < this.resumeAt)
			{
				return;
			}
			this.stepFrame = Time.frameCount;
			if (!this.routine.MoveNext())
			{
				this.done = true;
				return;
			}
			object current = this.routine.Current;
			if (current is WaitForSeconds)
			{
				this.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
			}
		}
	}
}
