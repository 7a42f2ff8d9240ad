using strange.extensions.mediation.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	public class RoomHUDMediator : EventMediator
	{
		[Inject]
		public RoomHUDView view { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<RoomHUDMediator> (this);
		}

		/// <summary>
		/// Called once the moving-on car has driven up: the waiting survivors leave with it.
		/// </summary>
		public void PutSurvivorIntoCar ()
		{
			view.survivors.SetActive (false);
		}
	}
}
