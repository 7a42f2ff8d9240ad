/*
 * Mirrors the player's gas, diamonds and survivors into the top bar's labels. Each Update event
 * rewrites only its own label from playerData.Detail, and a successful load rewrites all three.
 * The mediator registers itself in ServiceLocator so other code can reveal the bar's buttons,
 * which this class only ever activates and never hides.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Keeps the top bar's numbers in step with the player's and opens the player info popup. The
	/// tutorial reaches it through ServiceLocator to show the buttons.
	/// </summary>
	public class PlayerInfoMediator : EventMediator
	{
		[Inject]
		public PlayerInfoView view { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<PlayerInfoMediator> (this);
			view.btnInfo.OnClick += OnInfoClick;
			dispatcher.AddListener (GameEvent.LoadDataSuccess, OnLoadDataSuccess);
			dispatcher.AddListener (GameEvent.UpdateGas, OnUpdateGas);
			dispatcher.AddListener (GameEvent.UpdateDiamond, OnUpdateDiamond);
			dispatcher.AddListener (GameEvent.UpdateSurvivor, OnUpdateSurvivor);
		}

		/// <summary>
		/// Undoes each subscription made in OnRegister, so a removed bar stops reacting to button
		/// clicks and game events.
		/// </summary>
		public override void OnRemove ()
		{
			view.btnInfo.OnClick -= OnInfoClick;
			dispatcher.RemoveListener (GameEvent.LoadDataSuccess, OnLoadDataSuccess);
			dispatcher.RemoveListener (GameEvent.UpdateGas, OnUpdateGas);
			dispatcher.RemoveListener (GameEvent.UpdateDiamond, OnUpdateDiamond);
			dispatcher.RemoveListener (GameEvent.UpdateSurvivor, OnUpdateSurvivor);
		}

		void OnLoadDataSuccess ()
		{
			// Reuses the per-resource handlers, so the labels after a load are formatted the same
			// way as after later updates.
			OnUpdateGas ();
			OnUpdateDiamond ();
			OnUpdateSurvivor ();
		}

		void OnUpdateGas ()
		{
			view.lbGas.text = ZombieMath.ConvertToWackyString (playerData.Detail.gas, 2);
		}

		void OnUpdateDiamond ()
		{
			view.lbDiamond.text = ZombieMath.ConvertToWackyString (playerData.Detail.diamond, 2);
		}

		void OnUpdateSurvivor ()
		{
			view.lbSurvivor.text = ZombieMath.ConvertToWackyString (playerData.Detail.survivor, 2);
		}

		void OnInfoClick ()
		{
			// Opens the popup by its GamePopup key rather than by passing a mediator instance.
			popupController.Open (GamePopup.PlayerInfo);
		}

		public void ShowGasButton ()
		{
			view.btnGas.gameObject.SetActive (true);
		}

		public void ShowDiamondButton ()
		{
			view.btnDiamond.gameObject.SetActive (true);
		}

		public void ShowSurvivorButton ()
		{
			view.btnSurvivor.gameObject.SetActive (true);
		}

		public void ShowInfoButton ()
		{
			view.btnInfo.gameObject.SetActive (true);
		}
	}
}
