// Stand-in for Unity's YieldInstruction: what a coroutine may yield.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
