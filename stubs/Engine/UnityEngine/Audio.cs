// Stand-in for UnityEngine's audio types (AudioSource, AudioClip, AudioListener, Microphone):
// plain holders of their values; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public float time { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; time = 0f; }
		public void Stop() { isPlaying = false; time = 0f; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public static class Microphone
	{
		public static string[] devices { get { return new string[0]; } }
	}
}
