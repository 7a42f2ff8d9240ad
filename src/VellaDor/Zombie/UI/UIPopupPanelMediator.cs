using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Mediator of the popup panel; the panel's view builds the diamond packs and follows the store
	/// itself.
	/// </summary>
	public class UIPopupPanelMediator : Mediator
	{
		[Inject]
		public UIPopupPanelView view { get; set; }
	}
}
