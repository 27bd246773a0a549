// Stand-in for Unity's Random: value in [0, 1], from a fixed seed so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random(1);

		public static float value
		{
			get { return (float)Random.generator.NextDouble(); }
		}
	}
}
