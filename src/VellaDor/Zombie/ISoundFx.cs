/*
 * A minimal sound effect with argument-free Play and Stop.
 */
namespace VellaDor.Zombie
{
	public interface ISoundFx
	{
		void Play();
		void Stop();
	}
}
