namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on ready popup as GamePopup.MovingOnReady; hidden until opened.
	/// </summary>
	public class MovingOnReadyPopupMediator : PopupMediator
	{
		[Inject]
		public MovingOnReadyPopupView view { get; set; }

		public override GamePopup Name {
			get {
				return GamePopup.MovingOnReady;
			}
		}
	}
}
