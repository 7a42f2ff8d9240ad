// Stand-in for UnityEngine: Time, advanced by a fixed step each frame by EngineLoop.
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, unscaledD, realD, fixedD;
		internal static bool inFixed;
		static float delta, unscaledDelta;

		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
		public static float time { get { return (float)(inFixed ? fixedD : timeD); } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		public static float realtimeSinceStartup { get { return (float)realD; } }

		internal static void BeginFrame ()
		{
			unscaledDelta = EngineLoop.FrameStep;
			delta = EngineLoop.FrameStep * timeScale;
			unscaledD += unscaledDelta;
			// realtimeSinceStartup grows by the fixed frame step, not by wall-clock time as in
			// Unity.
			realD += unscaledDelta;
			timeD += delta;
		}

		internal static void Reset ()
		{
			timeD = unscaledD = realD = fixedD = 0;
			delta = unscaledDelta = 0f;
			inFixed = false;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
