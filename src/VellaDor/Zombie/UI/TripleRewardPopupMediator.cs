/*
 * Shows the flying zombie's prize and pays it once or tripled. TripleRewardsView stores the reward
 * and opens the popup, and Collect pays it at once. The triple button starts a TripleReward video,
 * whose TripleRewardsFinished event pays three times. Pay clears the stored reward, so only the
 * first payout for a shown reward goes through.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Opens with the flying zombie's prize (TripleRewardsView). Collect pays it; triple plays a
	/// TripleReward video, whose finish (TripleRewardsFinished) pays it three times.
	/// </summary>
	public class TripleRewardPopupMediator : PopupMediator
	{
		[Inject]
		public TripleRewardPopupView view { get; set; }

		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		/// <summary>
		/// Null between payouts and set only by OnTripleRewardsView.
		/// </summary>
		TripleReward reward;

		public override void OnRegister ()
		{
			base.OnRegister ();
			dispatcher.AddListener (GameEvent.TripleRewardsView, OnTripleRewardsView);
			dispatcher.AddListener (GameEvent.TripleRewardsFinished, OnTripleRewardsFinished);
			view.btnCollect.OnClick += () => Pay (1);
			view.btnTriple.OnClick += () => ServiceLocator.Get<AdMediation> ().ShowVideoAds (Zone.TripleReward);
		}

		void OnTripleRewardsView (IEvent payLoad)
		{
			reward = (TripleReward)payLoad.data;
			view.lbReward.text = ZombieMath.ConvertToWackyString (reward.rewardValue, 2);
			popupController.Open (this);
		}

		void OnTripleRewardsFinished ()
		{
			Pay (3);
		}

		void Pay (int times)
		{
			if (reward == null) {
				return;
			}
			if (reward.rewardType == RewardType.Gas) {
				// Tripling pays rewardValue * 3, so a 500 gas prize pays 1500; every rewardType
				// other than Gas is paid as diamonds.
				changeGasSignal.Dispatch (reward.rewardValue * times, true);
			} else {
				changeDiamondSignal.Dispatch (reward.rewardValue * times);
			}
			reward = null;
			popupController.CloseCurrentPopup ();
		}

		public override GamePopup Name {
			get { return GamePopup.TripleReward; }
		}
	}
}
