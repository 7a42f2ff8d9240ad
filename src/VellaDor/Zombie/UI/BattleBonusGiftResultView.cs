using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Panel shown when a bonus-gift spin ends, closed by its button.
	/// </summary>
	public class BattleBonusGiftResultView : View
	{
		public tk2dUIItem btnClose;
	}
}
