using System;
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The coffee-time button: while the next coffee is being made it counts down; once it is ready,
	/// a tap in the town opens the start popup, whose ad starts coffee time.
	/// </summary>
	public class CoffeeTimeMediator : EventMediator
	{
		[Inject]
		public CoffeeTimeView view { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IGlobalGameState state { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		void Start ()
		{
			ServiceLocator.Get<ButtonController> ().AddState (ButtonState.WorkFaster, view);
			view.IsEnable = ServiceLocator.Get<ButtonEnableData> ().coffeeTimeButton;
			view.clickSignal = new ButtonClickSignal ();
			view.Appear (true);
			view.btnCoffeeTime.OnClick += OnCoffeeTimeClick;
			StartCoroutine (MakingCoffee ());
		}

		IEnumerator MakingCoffee ()
		{
			while (true) {
				view.lbCountDown.text = playerData.Detail.makingCoffeeTimeCountDown > 0 ? ZombieMath.TimeSpanToString (TimeSpan.FromSeconds (playerData.Detail.makingCoffeeTimeCountDown)) : string.Empty;
				yield return new WaitForSeconds (1f);
				if (playerData.Detail.makingCoffeeTimeCountDown > 0) {
					playerData.Detail.makingCoffeeTimeCountDown--;
				}
			}
		}

		void OnCoffeeTimeClick ()
		{
			if (!view.IsEnable || state.currentState != GameState.MainTown || playerData.Bonus.IsCoffeeTimeActivated || playerData.Detail.makingCoffeeTimeCountDown > 0) {
				return;
			}
			view.clickSignal.Dispatch ();
			popupController.Open (GamePopup.CoffeeTimeStart);
		}
	}
}
