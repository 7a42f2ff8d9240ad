/*
 * Turns one item's buttons into actions on view.data: use and info go out as events
 * (InventoryMediator equips on use), and upgrade opens the upgrade popup found through
 * ServiceLocator.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	public class InventoryItemMediator : EventMediator
	{
		[Inject]
		public InventoryItemView view { get; set; }

		public override void OnRegister ()
		{
			view.btnUse.OnClick += OnUse;
			view.btnInfo.OnClick += OnInfo;
			view.btnUpgrade.OnClick += OnUpgrade;
		}

		/// <summary>
		/// Undoes the three subscriptions from OnRegister when the item view is removed, as when
		/// Fill destroys old copies.
		/// </summary>
		public override void OnRemove ()
		{
			view.btnUse.OnClick -= OnUse;
			view.btnInfo.OnClick -= OnInfo;
			view.btnUpgrade.OnClick -= OnUpgrade;
		}

		void OnUse ()
		{
			dispatcher.Dispatch (GameEvent.UseWeaponAndAbility, view.data);
		}

		void OnInfo ()
		{
			dispatcher.Dispatch (GameEvent.ShowWeaponAndAbilityInfoPopup, view.data);
		}

		void OnUpgrade ()
		{
			ServiceLocator.Get<UpgradeItemPopupMediator> ().Open (view.data);
		}
	}
}
