/*
 * Shows a popup when the coffee-time bonus ends: it listens for CoffeeTimeFinished, opens itself
 * through the popup controller, shows the gas produced during the bonus and announces a
 * revenue-rate change. Both the button and Close dispatch EnableUnlockRoom.
 */
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	public class CoffeeTimeFinishPopupMediator : EventMediator, IPopupView
	{

		#region Injection
		[Inject]
		public CoffeeTimeFinishPopupView view { get; set; }
		
		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }
		#endregion

		public override void OnRegister()
		{
			popupController.PopupDict.Add(GamePopup.CoffeeTimeFinish, this);
			view.btnAwesome.OnClick += View_btnAwesome_OnClick;
			// Registering the listener here lets the popup open itself each time the event fires,
			// even while it is hidden.
			dispatcher.AddListener(GameEvent.CoffeeTimeFinished, OnCoffeeTimeFinished);
			gameObject.SetActive(false);
		}

		void View_btnAwesome_OnClick ()
		{
			Utils.ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.smallbutton, false, 1f);
			popupController.CloseCurrentPopup(true);
			dispatcher.Dispatch(GameEvent.EnableUnlockRoom);
		}

		void OnCoffeeTimeFinished()
		{
			// Opens by passing this instance rather than its GamePopup key.
			popupController.Open(this);
		}

		#region IPopupView implementation

		public void Open()
		{
			// The label is filled before activation, so the animation starts with current text.
			view.lbGasProduced.text = ZombieMath.ConvertToWackyString(playerData.Bonus.CoffeeTimeGasProduced, 2);
			gameObject.SetActive(true);
			PopupController.OpenWithAnimate(transform);
			// OnChangeRevenuerate goes out once per opening, after the popup is shown.
			dispatcher.Dispatch(GameEvent.OnChangeRevenuerate);
		}

		public void Close()
		{
			PopupController.CloseWithAnimate(transform);
			dispatcher.Dispatch(GameEvent.EnableUnlockRoom);
		}

		public GamePopup Name
		{
			get
			{
				return GamePopup.CoffeeTimeFinish;
			}
		}

		#endregion
	}
}
