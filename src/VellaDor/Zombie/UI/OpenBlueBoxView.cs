using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Anchor of the blueprint-box opening; the result shows on the blueprint popup's congratulations
	/// panel.
	/// </summary>
	public class OpenBlueBoxView : View
	{
	}
}
