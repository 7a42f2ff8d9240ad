namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the fog-away finish popup as GamePopup.FogAwayFinish; hidden until opened.
	/// </summary>
	public class FogAwayFinishPopupMediator : PopupMediator
	{
		[Inject]
		public FogAwayFinishPopupView view { get; set; }

		public override GamePopup Name {
			get {
				return GamePopup.FogAwayFinish;
			}
		}
	}
}
