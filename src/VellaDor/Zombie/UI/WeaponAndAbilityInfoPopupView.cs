using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Weapon and ability info popup: a scene view with no members of its own yet.
	/// </summary>
	public class WeaponAndAbilityInfoPopupView : View
	{
	}
}
