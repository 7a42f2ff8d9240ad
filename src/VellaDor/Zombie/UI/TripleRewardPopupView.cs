using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Triple-reward popup: the flying zombie's prize, collected as it is or tripled by a video ad.
	/// </summary>
	public class TripleRewardPopupView : View
	{
		public tk2dTextMesh lbReward;
		public tk2dUIItem btnCollect;
		public tk2dUIItem btnTriple;
	}
}
