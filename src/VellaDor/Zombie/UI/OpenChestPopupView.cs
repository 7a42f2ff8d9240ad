using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Controller;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The chest-opening popup. Each tap on the chest reveals the reward at currentCard (1 the
	/// diamonds, 2 the blueprints, 3 and up the cards in order); the tap after the last one closes
	/// the popup and lets the next chest open.
	/// </summary>
	public class OpenChestPopupView : View
	{
		public tk2dUIItem btnChest;
		public Animation card_master;
		public ChestRewardItemView chestRewardItemView;

		public int cardRemain;
		public int currentCard;

		private ChestRewardData rewardData;

		public void Appear (bool appear, ChestRewardData data = null)
		{
			IGlobalGameState gameState = ServiceLocator.Get<SignalManager> ().gameState;
			if (appear) {
				rewardData = data;
				cardRemain = (data.diamond > 0 ? 1 : 0) + (HasBluePrint () ? 1 : 0) + data.cardName.Count;
				currentCard = data.diamond > 0 ? 1 : NextCard (1);
				gameState.currentState = GameState.OpenChest;
				gameObject.SetActive (true);
			} else {
				gameObject.SetActive (false);
				OpenChestCommand.opening = false;
				gameState.currentState = GameState.Normal;
				if (rewardData.isAfterBattle) {
					gameState.currentState = GameState.Battle;
					ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch (Common.GameEvent.OnBattleRewardFinish);
				}
			}
		}

		/// <summary>
		/// Called after each tap: plays the card animation for the reward just revealed and moves
		/// to the next one, or closes once every reward was shown.
		/// </summary>
		public void ShowReward ()
		{
			if (cardRemain <= 0) {
				Appear (false);
				return;
			}
			cardRemain--;
			currentCard = NextCard (currentCard);
			card_master.Play ("CardMaster");
		}

		int NextCard (int card)
		{
			if (card == 1 && HasBluePrint ()) {
				return 2;
			}
			return card < 3 ? 3 : card + 1;
		}

		bool HasBluePrint ()
		{
			return rewardData.normailToolBox > 0 || rewardData.uniqueToolBox > 0;
		}
	}
}
