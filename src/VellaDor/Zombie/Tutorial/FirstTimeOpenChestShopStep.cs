using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// The chest shop opens and stays until the first chest is opened; popups cannot be closed
	/// meanwhile (isShowing). Then the chest-shop step is marked shown and
	/// OnFirstTimeOpenChestShopFinish is announced.
	/// </summary>
	public class FirstTimeOpenChestShopStep : ITutorialStep
	{
		public static bool isShowing;

		public TutorialStepName StepName {
			get { return TutorialStepName.FirstTimeOpenChestShop; }
		}

		public void Start ()
		{
			isShowing = true;
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener (GameEvent.OnOpenChest, Finished);
			ServiceLocator.Get<IPopupController> ().Open (GamePopup.Shop);
		}

		public void Finished ()
		{
			isShowing = false;
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener (GameEvent.OnOpenChest, Finished);
			ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowChestShopStep = true;
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch (GameEvent.OnFirstTimeOpenChestShopFinish);
		}
	}
}
