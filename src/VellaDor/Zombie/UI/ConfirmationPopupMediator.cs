using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Opened by ShowEquipWeaponAndAbilityConfirm with the item; yes equips it on the inventory's
	/// room (RoomView.currentRoomView), no leaves it where it is.
	/// </summary>
	public class ConfirmationPopupMediator : EventMediator
	{
		[Inject]
		public ConfirmationPopupView view { get; set; }

		[Inject]
		public EquipWeaponAndAbilitySignal equipWeaponAndAbilitySignal { get; set; }

		private IWeaponAndAbility data;

		public override void OnRegister ()
		{
			view.btnYes.OnClick += OnYes;
			view.btnNo.OnClick += OnNo;
			dispatcher.AddListener (GameEvent.ShowEquipWeaponAndAbilityConfirm, OnShow);
			gameObject.SetActive (false);
		}

		void OnShow (IEvent payload)
		{
			data = (IWeaponAndAbility)payload.data;
			gameObject.SetActive (true);
			view.lbName.text = data.DisplayName;
		}

		void OnYes ()
		{
			gameObject.SetActive (false);
			equipWeaponAndAbilitySignal.Dispatch (data.Name, RoomView.currentRoomView.roomModel.ID);
		}

		void OnNo ()
		{
			gameObject.SetActive (false);
		}
	}
}
