/*
 * Mediates the player-info popup. It registers itself with the service locator and popup
 * controller, and wires the privacy, terms and name buttons. Open shows the popup and has the view
 * fill its stats from the player model.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

using VellaDor.Zombie.Common;
using VellaDor.Utils;
using VellaDor.Zombie.Tutorial;
using VellaDor.Zombie.UI;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie.UI
{
	public class PlayerInfoPopupMediator : EventMediator, IPopupView {
		
		[Inject]
		public PlayerInfoPopupView view{ get; set; }


		[Inject]
		public IPlayerData playerModel{ get; set; }


		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister()
		{
			// Starts hidden; Open activates it.
			gameObject.SetActive(false);	

			ServiceLocator.Set<PlayerInfoPopupMediator>(this);
			
			popupController.PopupDict.Add(GamePopup.PlayerInfo, this);
			
			view.stats.btnPravicy.OnClick += OnButtonPrivacyClick;
			view.stats.btnTos.OnClick += OnButtonTosClick;
			view.stats.btnName.OnClick += OnButtonNameClick;
		}
		
		/// <summary>
		/// Opens the privacy policy page in the system browser.
		/// </summary>
		void OnButtonPrivacyClick()
		{
			Application.OpenURL ("http://www.game-studio.example/privacypolicy");
		}
		
		/// <summary>
		/// Opens the terms-of-service page in the system browser.
		/// </summary>
		void OnButtonTosClick()
		{
			Application.OpenURL ("http://www.game-studio.example/termsofservice");
		}
		
		/// <summary>
		/// The string "empty" marks a player who has not set a name yet; only then is the
		/// name-request story shown first. The name-request view appears in every case.
		/// </summary>
		void OnButtonNameClick()
		{
			if(playerModel.Detail.playerName == "empty")
			{
				ServiceLocator.Get<IGameStory>().ShowStory(StoryName.EnterPlayerNameRequest);
			}

			ServiceLocator.Get<PlayerNameRequestMediator>().view.Apear();
		}
		
		
		public void Open()
		{
			gameObject.SetActive(true);
			
			PopupController.OpenWithAnimate(this.transform);

			view.SetStatsView (playerModel);
		}


		public void Close()
		{
			PopupController.CloseWithAnimate(this.transform);
		}


		public GamePopup Name
		{
			get { return GamePopup.PlayerInfo; }
		}
	}
}
