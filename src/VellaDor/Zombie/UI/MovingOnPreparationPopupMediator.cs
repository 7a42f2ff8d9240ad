namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on preparation popup as GamePopup.MovingOnPreperation; hidden until opened.
	/// </summary>
	public class MovingOnPreparationPopupMediator : PopupMediator
	{
		[Inject]
		public MovingOnPreperationPopupView view { get; set; }

		public override GamePopup Name {
			get {
				return GamePopup.MovingOnPreperation;
			}
		}
	}
}
