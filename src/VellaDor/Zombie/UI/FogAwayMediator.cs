using System;
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The fog-away button: while fog away runs it shows the time left; otherwise a tap in the town
	/// opens the start popup, whose ad starts fog away.
	/// </summary>
	public class FogAwayMediator : EventMediator
	{
		[Inject]
		public FogAwayView view { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IGlobalGameState state { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		void Start ()
		{
			ServiceLocator.Get<ButtonController> ().AddState (ButtonState.FogAway, view);
			view.IsEnable = ServiceLocator.Get<ButtonEnableData> ().fogAwayButton;
			view.clickSignal = new ButtonClickSignal ();
			view.Appear (true);
			view.btnFogAway.OnClick += OnFogAwayClick;
			StartCoroutine (ShowTimeRemain ());
		}

		IEnumerator ShowTimeRemain ()
		{
			while (true) {
				view.lbTimeRemain.text = playerData.Bonus.IsApplyFogAway ? ZombieMath.TimeSpanToString (TimeSpan.FromSeconds (playerData.Bonus.FogAwayTimeRemain)) : string.Empty;
				yield return new WaitForSeconds (1f);
			}
		}

		void OnFogAwayClick ()
		{
			if (!view.IsEnable || state.currentState != GameState.MainTown || playerData.Bonus.IsApplyFogAway) {
				return;
			}
			view.clickSignal.Dispatch ();
			popupController.Open (GamePopup.FogAwayStart);
		}
	}
}
