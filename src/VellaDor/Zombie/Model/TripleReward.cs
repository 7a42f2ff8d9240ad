using VellaDor.Big;

namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// The reward of a flying zombie, shown in the triple reward popup.
	/// </summary>
	public class TripleReward
	{
		public RewardType rewardType;
		public BigDouble rewardValue;

		public TripleReward (RewardType rewardType, BigDouble rewardValue)
		{
			this.rewardType = rewardType;
			this.rewardValue = rewardValue;
		}
	}
}
