using System.Collections;
using strange.extensions.command.impl;
using UnityEngine;
using VellaDor.HTTP;
using VellaDor.Utils;
using VellaDor.Zombie.Service.Server;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Once the player has agreed to keep the progress on the server (CanPushDataToServer), uploads
	/// it every SyncInterval real seconds. It returns at once, so the start sequence goes on.
	/// </summary>
	public class AutoSynchronizeCommand : Command
	{
		public const float SyncInterval = 300f;

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbility { get; set; }

		public override void Execute ()
		{
			routineRunner.StartCoroutine (AutoSynchronize ());
		}

		IEnumerator AutoSynchronize ()
		{
			while (true) {
				yield return new WaitForRealSeconds (SyncInterval);
				if (PlayerPrefs.GetInt ("CanPushDataToServer", 0) == 1 && HTTPRequestManager.IsInternetAvailable ()) {
					new PlayerSynchronizeRequest (playerData, roomViewModels, (WeaponAndAbilityCollection)weaponAndAbility).Send ().Success (_ => {
						PlayerPrefs.DeleteKey ("ForcePushDataToServer");
						PlayerPrefs.SetInt ("PushDataDone", 1);
					});
				}
			}
		}
	}
}
