/*
 * Binds the injected SeasonWaveRewardView to the mediation framework; OnRegister subscribes to
 * nothing, so no events are handled here.
 */
using tk2dGridLayout;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;
using I2.Loc;
using VellaDor.Zombie.Battle;
using Ara;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Gameplay;
using VellaDor.Big;

namespace VellaDor.Zombie.UI
{
	public class SeasonWaveRewardMediator : EventMediator
	{
		[Inject] public SeasonWaveRewardView view { get; set; }

		public override void OnRegister ()
		{
			
		}
	}
}
