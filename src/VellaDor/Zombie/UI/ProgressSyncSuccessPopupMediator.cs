using Newtonsoft.Json;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Service.Server;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the progress-sync success popup as GamePopup.ProgressSyncSuccess; hidden until opened.
	/// Opening it keeps the cloud progress fetched by ProgressSyncPopupMediator for the next start
	/// (LoadDataCommand reads SERVER_DATA when ALLOW_USING_SERVER_DATA is set).
	/// </summary>
	public class ProgressSyncSuccessPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public ProgressSyncSuccessPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public PlayerDataResponse playerDataResponse { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.ProgressSyncSuccess, this);
			gameObject.SetActive (false);
		}

		public void Open ()
		{
			gameObject.SetActive (true);
			if (playerDataResponse.message != null) {
				SaveGame.Instance.Save<string> (JsonConvert.SerializeObject (playerDataResponse), SaveGameKeyManager.SERVER_DATA);
				PlayerPrefs.SetInt (SaveGameKeyManager.ALLOW_USING_SERVER_DATA, 1);
			}
			PopupController.OpenWithAnimate (transform);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
		}

		public GamePopup Name {
			get {
				return GamePopup.ProgressSyncSuccess;
			}
		}
	}
}
