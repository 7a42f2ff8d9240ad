using System;
using strange.extensions.mediation.impl;
using VellaDor.HTTP;
using VellaDor.Utils;
using VellaDor.Zombie.Service.Server;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the progress-sync popup as GamePopup.ProgressSync. GetPlayerDataFromServer fetches
	/// the cloud progress into the shared PlayerDataResponse; each button records which side the
	/// player keeps (isUseLocalData) and opens ProgressSyncConfirm.
	/// </summary>
	public class ProgressSyncPopupMediator : EventMediator, IPopupView
	{
		public bool isUseLocalData;

		[Inject]
		public ProgressSyncPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public PlayerDataResponse playerDataResponse { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<ProgressSyncPopupMediator> (this);
			popupController.PopupDict.Add (GamePopup.ProgressSync, this);
			gameObject.SetActive (false);

			view.btnLocalData.OnClick += () => {
				isUseLocalData = true;
				popupController.Open (GamePopup.ProgressSyncConfirm);
			};
			view.btnCloudData.OnClick += () => {
				isUseLocalData = false;
				popupController.Open (GamePopup.ProgressSyncConfirm);
			};
		}

		/// <summary>
		/// onSuccess gets the server's answer once it holds saved progress; onFail runs when there
		/// is no network or the server keeps nothing for the player. A request that gets no answer
		/// calls neither.
		/// </summary>
		public void GetPlayerDataFromServer (string userId, string deviceId, Action<PlayerDataResponse> onSuccess, Action onFail)
		{
			if (!HTTPRequestManager.IsInternetAvailable ()) {
				onFail ();
				return;
			}
			new PlayerDataRequest (userId, deviceId).Send ().Success (response => {
				if (response.message == null || response.message.data == null) {
					onFail ();
					return;
				}
				playerDataResponse.statusCode = response.statusCode;
				playerDataResponse.code = response.code;
				playerDataResponse.message = response.message;
				onSuccess (response);
			});
		}

		public void Open ()
		{
			gameObject.SetActive (true);
			view.lbLocalData.text = Describe (playerData.Detail);
			if (playerDataResponse.message != null && playerDataResponse.message.data != null) {
				view.lbCloudData.text = Describe (playerDataResponse.SetPlayerDetail ());
			}
			PopupController.OpenWithAnimate (transform);
		}

		static string Describe (PlayerDetail detail)
		{
			return "Lv " + detail.level + "\n" + detail.gas.ConvertToWackyString (2);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
		}

		public GamePopup Name {
			get {
				return GamePopup.ProgressSync;
			}
		}
	}
}
