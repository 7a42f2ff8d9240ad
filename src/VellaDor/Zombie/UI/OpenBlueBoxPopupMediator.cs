using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the open-box popup as GamePopup.OpenBlueBox. Its button spends the boxes held
	/// through OpenBluePrintBoxSignal, whose result shows on the blueprint popup.
	/// </summary>
	public class OpenBlueBoxPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public OpenBlueBoxPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public OpenBluePrintBoxSignal openBluePrintBoxSignal { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.OpenBlueBox, this);
			gameObject.SetActive (false);
			view.btnOpenBox.OnClick += () => {
				if (playerData.Detail.toolbox > 0) {
					openBluePrintBoxSignal.Dispatch ();
				}
			};
		}

		public void Open ()
		{
			gameObject.SetActive (true);
			view.lbTotalBox.text = "x" + playerData.Detail.toolbox;
			PopupController.OpenWithAnimate (transform);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
		}

		public GamePopup Name {
			get {
				return GamePopup.OpenBlueBox;
			}
		}
	}
}
