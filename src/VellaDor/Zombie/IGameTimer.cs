/*
 * Timer contract: Start, Stop, and SpeedUp by a float value.
 */
namespace VellaDor.Zombie
{
	public interface IGameTimer
	{
		void Start();

		void Stop();

		void SpeedUp(float value);
	}
}
