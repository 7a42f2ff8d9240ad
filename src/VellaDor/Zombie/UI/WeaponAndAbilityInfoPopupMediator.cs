/*
 * Fills the info popup from the item carried by a ShowWeaponAndAbilityInfoPopup event and shows
 * it; the close button hides it. The popup starts hidden at registration, and only that event
 * opens it again.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Shows the item an inventory item's info button sends (ShowWeaponAndAbilityInfoPopup).
	/// </summary>
	public class WeaponAndAbilityInfoPopupMediator : EventMediator
	{
		[Inject]
		public WeaponAndAbilityInfoPopupView view { get; set; }

		public override void OnRegister ()
		{
			view.btnClose.OnClick += OnClose;
			dispatcher.AddListener (GameEvent.ShowWeaponAndAbilityInfoPopup, OnShow);
			gameObject.SetActive (false);
		}

		void OnShow (IEvent payload)
		{
			// The event's data must be an IWeaponAndAbility, or this cast throws.
			IWeaponAndAbility data = (IWeaponAndAbility)payload.data;
			gameObject.SetActive (true);
			view.lbName.text = data.DisplayName;
			view.lbRarity.text = data.rarityType.ToString ();
			view.lbLevel.text = data.Level.ToString ();
			view.lbDescription.text = data.Description;
		}

		void OnClose ()
		{
			gameObject.SetActive (false);
		}
	}
}
