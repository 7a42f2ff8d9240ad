using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The rate-us prompt, hidden until shown. RateUs (also the shop settings' Rate Us button) opens
	/// the game's store page; Later hides the prompt.
	/// </summary>
	public class RateUsPopupMediator : EventMediator
	{
		[Inject]
		public RateUsPopupView view { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<RateUsPopupMediator> (this);
			gameObject.SetActive (false);
			view.btnRateUs.OnClick += RateUs;
			view.btnLater.OnClick += () => gameObject.SetActive (false);
		}

		public void RateUs ()
		{
			Application.OpenURL (ZombieGameConstant.GooglePlayStoreLink);
			gameObject.SetActive (false);
		}
	}
}
