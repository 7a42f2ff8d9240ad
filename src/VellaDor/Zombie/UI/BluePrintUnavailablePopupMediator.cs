namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the blueprint-unavailable popup as GamePopup.BluePrintUnAvailable; hidden until opened.
	/// </summary>
	public class BluePrintUnavailablePopupMediator : PopupMediator
	{
		[Inject]
		public BluePrintUnavailablePopupView view { get; set; }

		public override GamePopup Name {
			get {
				return GamePopup.BluePrintUnAvailable;
			}
		}
	}
}
