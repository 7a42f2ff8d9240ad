using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Payday finish popup: a scene view with no members of its own yet.
	/// </summary>
	public class PaydayPopupFinishView : View
	{
	}
}
