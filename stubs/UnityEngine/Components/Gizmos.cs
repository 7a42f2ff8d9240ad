// Stand-in for UnityEngine (engine): Gizmos, editor debug drawing; keeps its colour, draws nothing
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawLine (Vector3 from, Vector3 to) { }
		public static void DrawSphere (Vector3 center, float radius) { }
	}
}
