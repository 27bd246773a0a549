// Stand-in for Unity's WaitForSeconds: a coroutine resumes once Time.time has moved on by seconds.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
