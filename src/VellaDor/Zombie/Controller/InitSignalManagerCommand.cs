/*
 * Subscribes to the static IAPService purchase event. On each successful purchase it updates the
 * player's purchase statistics and announces the new coins. Every Execute adds another handler, so
 * running the command twice would count each purchase twice.
 */
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using VellaDor.Loading.Controller;
using VellaDor.Service;
using VellaDor.UI.Controller;
using VellaDor.UI.Object;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;
using VellaDor;
using VellaDor.Utils;
using System.Globalization;
using Message = strange.extensions.mediation.api.IView;

namespace VellaDor.Zombie.Controller
{
	public class InitSignalManagerCommand : Command
	{
	
		public InitSignalManagerCommand()
		{
		}

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public SignalManager signalManager { get; set; }

		[Inject]
		public ButtonController buttonController { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamonSignal { get; set; }

		[Inject]
		public GoogleAchievementHandler googleAchievementHandler { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void Execute ()
		{
			IAPService.OnPurchaseSucceed += OnPurchaseSucceed;
		}

		void OnPurchaseSucceed (IAPProduct product)
		{
			// Coin amounts of 200, 600, 1500 and 4000 each raise one pack counter. Any other
			// amount only adds to the spending total and fires the signals.
			if (product.coin == 200) {
				playerData.OtherInfo.NumberOfSmallPackBought++;
			}
			if (product.coin == 600) {
				playerData.OtherInfo.NumberOfMediumPackBought++;
			}
			if (product.coin == 4000) {
				playerData.OtherInfo.NumberOfBestValueBought++;
			}
			if (product.coin == 1500) {
				playerData.OtherInfo.NumberOfPopularPackBought++;
			}
			// The last character of defaultPrice is dropped before parsing with the invariant
			// culture, so "4.99$" adds 4.99. An empty price or unparsable text throws here, and
			// the signals below are then not sent.
			playerData.OtherInfo.totalMoneyUsed += float.Parse (product.defaultPrice.Remove (product.defaultPrice.Length - 1, 1), CultureInfo.InvariantCulture.NumberFormat);
			changeDiamonSignal.Dispatch (product.coin);
			dispatcher.Dispatch (GameEvent.IAPService, product);
		}
	}
}
