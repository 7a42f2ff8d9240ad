/*
 * Confirmation popup for progress sync. OnRegister registers it with the popup controller under
 * ProgressSyncConfirm and hides it. No and Escape return the game to Normal state, reopen all
 * buttons, dispatch the room and state events, and close the popup. Yes sets PlayerPrefs sync
 * flags and then reads ProgressSyncPopupMediator.isUseLocalData: when set, it uploads the local
 * player, room and weapon data and closes; otherwise it opens the ProgressSyncSuccess popup. Open
 * reads the same flag to choose between the local-data and cloud-data messages.
 */
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Service.Server;
using VellaDor.Database;
using VellaDor.Utils;
using I2.Loc;
using VellaDor.Zombie;
using UnityEngine;
using DG.Tweening;
using VellaDor.Big;

namespace VellaDor.Zombie.UI
{
	public class ProgressSyncConfirmPopupMediator : EventMediator , IPopupView
	{

		[Inject]
		public ProgressSyncConfirmPopupView view
		{
			get;
			set;
		}

		[Inject]
		public IPopupController popupController {
			get;
			set;
		}

		[Inject]
		public PlayerDataResponse playerDataResponse {
			get;
			set;
		}

		[Inject]
		public IPlayerData playerData {
			get;
			set;
		}

		[Inject]
		public IGlobalGameState state {
			get;
			set;
		}
		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.ProgressSyncConfirm, this);

			// Starts hidden; only Open activates the object.
			gameObject.SetActive (false);

			view.btnNo.OnClick += () => {
				ServiceLocator.Get<ButtonController>().OpenAllButton(true);
				state.currentState = GameState.Normal;
				dispatcher.Dispatch(Common.GameEvent.RoomUINormalState);
				// RoomUINormalState is dispatched before ChangeGameState, which carries the state
				// value just set to Normal.
				dispatcher.Dispatch(Common.GameEvent.ChangeGameState, state.currentState);
				popupController.CloseCurrentPopup(true);
			};

			view.btnYes.OnClick += () => {
				// These three flags are set before the upload branch, so they are stored whichever
				// data source was chosen.
				PlayerPrefs.SetInt("FirstTimeLoginToGameCenter", 1);
				PlayerPrefs.SetInt("CanPushDataToServer", 1);
				PlayerPrefs.SetInt("ForcePushDataToServer", 1);
				if (ServiceLocator.Get<ProgressSyncPopupMediator>().isUseLocalData)
				{
					// Rebuilds the Normal state only when the game is not already in it, which
					// avoids dispatching the state events twice.
					if (state.currentState != GameState.Normal)
					{
						ServiceLocator.Get<ButtonController>().OpenAllButton(true);
						state.currentState = GameState.Normal;
						dispatcher.Dispatch(Common.GameEvent.RoomUINormalState);
						dispatcher.Dispatch(Common.GameEvent.ChangeGameState, state.currentState);
					}
					PlayerSynchronizeRequest syncRequest = new PlayerSynchronizeRequest(ServiceLocator.Get<SignalManager>().playerData, ServiceLocator.Get<RoomViewModelCollection>(), ServiceLocator.Get<WeaponAndAbilityCollection>());
					// On success, ForcePushDataToServer is removed so the forced push is not
					// repeated, and PushDataDone is written only the first time.
					syncRequest.Send().Success(_ => 
					{
						PlayerPrefs.DeleteKey("ForcePushDataToServer");
						if (!PlayerPrefs.HasKey("PushDataDone"))
						{
							PlayerPrefs.SetInt("PushDataDone", 1);
						}

					});
					// Closes right after sending and does not wait for the server response.
					popupController.CloseCurrentPopup(true);
				}
				else
				{
					popupController.Open(GamePopup.ProgressSyncSuccess);
				}


			};
		}

		void Update ()
		{
			// Escape follows the same steps as the No button.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				ServiceLocator.Get<ButtonController>().OpenAllButton(true);
				state.currentState = GameState.Normal;
				dispatcher.Dispatch(Common.GameEvent.RoomUINormalState);

				dispatcher.Dispatch(Common.GameEvent.ChangeGameState, state.currentState);
				popupController.CloseCurrentPopup (true);
			}
		}

		#region InterfaceImplementation

		public void Open ()
		{
			gameObject.SetActive (true);
			if (ServiceLocator.Get<ProgressSyncPopupMediator>().isUseLocalData) {
				view.lbConfirmInfo.text = ScriptLocalization.Get ("TID_POPUP_SYNC_CONFIRM_LOCAL_DATA");
			} else {
				view.lbConfirmInfo.text = ScriptLocalization.Get ("TID_POPUP_SYNC_CONFIRM_CLOUD_DATA");
			}
			// Activation comes before the animation so the tween runs on a visible object.
			PopupController.OpenWithAnimate (transform);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
		}

		public GamePopup Name {
			get {
				return GamePopup.ProgressSyncConfirm;
			}
		}
		#endregion

	}
}
