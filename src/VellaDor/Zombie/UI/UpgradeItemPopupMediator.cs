using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Upgrades an inventory item: the cards CardLevelData gives for its level go, the level goes
	/// up by one and the game saves (OnUpgradeItem); closing the popup after an upgrade sends
	/// OnUpgradeItemFinish. A table value of 0 is the max level.
	/// </summary>
	public class UpgradeItemPopupMediator : EventMediator
	{
		[Inject]
		public UpgradeItemPopupView view { get; set; }

		[Inject]
		public PauseSignal pauseSignal { get; set; }

		private IWeaponAndAbility data;
		private bool upgraded;

		public override void OnRegister ()
		{
			ServiceLocator.Set<UpgradeItemPopupMediator> (this);
			view.btnUpgrade.OnClick += OnUpgrade;
			view.btnClose.OnClick += OnClose;
			gameObject.SetActive (false);
		}

		public void Open (IWeaponAndAbility data)
		{
			this.data = data;
			upgraded = false;
			gameObject.SetActive (true);
			Show ();
		}

		int CardsToNextLevel ()
		{
			return ConfigReader.ReadCardLevelData () [data.rarityType] [data.Level];
		}

		void Show ()
		{
			int next = CardsToNextLevel ();
			view.lbName.text = data.DisplayName;
			view.lbLevel.text = data.Level.ToString ();
			view.lbCards.text = next == 0 ? "Max Level" : data.Cards + "/" + next;
			view.btnUpgrade.gameObject.SetActive (next > 0 && data.Cards >= next);
		}

		void OnUpgrade ()
		{
			data.Cards -= CardsToNextLevel ();
			data.Level++;
			upgraded = true;
			pauseSignal.Dispatch ();
			dispatcher.Dispatch (GameEvent.OnUpgradeItem, data.Name);
			Show ();
		}

		void OnClose ()
		{
			gameObject.SetActive (false);
			if (upgraded) {
				dispatcher.Dispatch (GameEvent.OnUpgradeItemFinish, data.Name);
			}
		}
	}
}
