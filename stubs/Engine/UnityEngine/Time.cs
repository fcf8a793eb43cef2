// Stand-in for UnityEngine.Time: simulated time that advances a fixed step per frame.
namespace UnityEngine
{
	public static class Time
	{
		internal const float fixedStep = PlayerLoopHost.SecondsPerFrame;
		static float now, real;
		static int frames;

		public static float time { get { return now; } }
		public static float deltaTime { get { return fixedStep * timeScale; } }
		public static float realtimeSinceStartup { get { return real; } }
		public static int frameCount { get { return frames; } }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance() { frames++; now += deltaTime; real += fixedStep; }
	}
}
