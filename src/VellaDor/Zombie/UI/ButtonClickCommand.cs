namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// What the blueprint popup's action button does for the floor in view.
	/// </summary>
	public enum ButtonClickCommand
	{
		OpenABox,
		Upgrade,
		UnlockRoom
	}
}
