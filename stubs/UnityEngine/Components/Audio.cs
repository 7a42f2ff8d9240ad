// Stand-in for UnityEngine (engine): AudioSource and AudioClip, data holders (nothing is heard)
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_StartedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;

		// Play sets it and Stop clears it; a source that does not loop also stops once its clip's length has
		// run (real time, as sound plays on while the game is slowed).
		public bool isPlaying {
			get {
				if (m_Playing && !loop && clip != null && clip.length > 0f
					&& Time.realtimeSinceStartup - m_StartedAt >= clip.length / Mathf.Max (Mathf.Abs (pitch), 0.0001f))
					m_Playing = false;
				return m_Playing;
			}
		}

		public void Play () { m_Playing = true; m_StartedAt = Time.realtimeSinceStartup; }
		public void Stop () { m_Playing = false; }
	}
}
