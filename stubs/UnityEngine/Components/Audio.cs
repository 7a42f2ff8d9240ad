// Stand-in for UnityEngine (engine): AudioSource and AudioClip, data holders (nothing is heard)
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool m_Playing;

		public float volume { get; set; } = 1f;
		public bool loop { get; set; }

		// Play sets it and Stop clears it.
		public bool isPlaying { get { return m_Playing; } }

		public void Play () { m_Playing = true; }
		public void Stop () { m_Playing = false; }
	}
}
