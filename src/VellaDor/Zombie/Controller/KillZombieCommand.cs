/*
 * Handles a hit on a zombie. A dead zombie gets the death sound, its own die signal, a
 * KilledZombie event and a kill count, and a flying zombie is also counted and announced
 * separately. A zombie that is still alive only plays the hurt sound.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using System;
using System.Xml.Serialization;
using VellaDor.UI.Object;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller
{
	public class KillZombieCommand : Command
	{
		public KillZombieCommand ()
		{
		}

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }
		[Inject]
		public IZombie zombie {get;set;}
		[Inject]
		public ZombieConfig zombieData {get;set;}
		[Inject]
		public IPlayerData playerData {get;set;}

		public override void Execute ()
		{
			if (!zombie.IsAlive)
			{
				if (zombie.Data.Type == ZombieType.Fly)
				{
					playerData.OtherInfo.TotalFlyingZombieKilled++;
					dispatcher.Dispatch(GameEvent.KilledFlyingZombie);
				}
				ServiceLocator.Get<ISoundEngine>().PlaySFX (SoundFxName.FX_KEY_SFX_zombiedie1, false);
				zombie.zombieDieSignal.Dispatch();
				dispatcher.Dispatch (GameEvent.KilledZombie, zombie);
				// The lifetime count rises after KilledZombie is dispatched, so listeners to that
				// event still see the previous total.
				playerData.OtherInfo.LifeTimeZombiesKilled ++;
			}
			else
			{
				ServiceLocator.Get<ISoundEngine>().PlaySFX (SoundFxName.FX_KEY_SFX_hurt1, false);
			}
		}
	}
}
