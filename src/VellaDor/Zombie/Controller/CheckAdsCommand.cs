/*
 * Execute returns at once; the waiting runs as a coroutine on the injected routine runner, so it
 * goes on after the command itself has finished.
 */
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Asks for a video and announces OnFetchedAd once one is ready, checking every second.
	/// </summary>
	public class CheckAdsCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IAdMediation adMediation { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		public override void Execute ()
		{
			// The request comes before the poll starts, so that a video can become ready.
			adMediation.RequestVideoAds ();
			routineRunner.StartCoroutine (WaitForAd ());
		}

		IEnumerator WaitForAd ()
		{
			// Only the LuckySpin zone is checked, and the loop has no limit, so it keeps waiting
			// as long as no video is ready there.
			while (!adMediation.IsVideoAdsAvaliable (Zone.LuckySpin)) {
				yield return new WaitForSeconds (1f);
			}
			dispatcher.Dispatch (GameEvent.OnFetchedAd);
		}
	}
}
