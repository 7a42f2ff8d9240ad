/*
 * Int enum of eight ad zones, from CoffeeTime at 0 to Payday at 7.
 */
namespace VellaDor.Zombie.Service
{
	public enum Zone
	{
		CoffeeTime, MovingOn, RadioActivate, FacebookExtendTime, LuckySpin, DailyDouble, TripleReward, Payday
	}
}
