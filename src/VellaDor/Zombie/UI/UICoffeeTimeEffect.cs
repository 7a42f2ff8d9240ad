using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The screen effect of coffee time; shown when coffee time starts and hidden after its
	/// duration.
	/// </summary>
	public class UICoffeeTimeEffect : MonoBehaviour
	{
		public GameObject effect;

		void Awake ()
		{
			ServiceLocator.Set<UICoffeeTimeEffect> (this);
		}

		public void CoffeeTimeActivated ()
		{
			effect.SetActive (true);
			CancelInvoke ("HideEffect");
			Invoke ("HideEffect", ZombieGameConstant.CoffeeTimeSecond);
		}

		void HideEffect ()
		{
			effect.SetActive (false);
		}
	}
}
