// Stand-in for UnityEngine (engine): ParticleSystem, a data holder (no particles are simulated)
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public Color startColor { get; set; } = Color.white;

		// With children (the default), the particle systems below it play too.
		public void Play () { Play (true); }

		public void Play (bool withChildren)
		{
			foreach (ParticleSystem p in Systems (withChildren)) p.isPlaying = true;
		}

		public void Stop () { Stop (true); }

		public void Stop (bool withChildren)
		{
			foreach (ParticleSystem p in Systems (withChildren)) p.isPlaying = false;
		}

		ParticleSystem[] Systems (bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem> (true) : new [] { this };
		}
	}
}
