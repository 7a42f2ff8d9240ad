using strange.extensions.mediation.impl;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// One weapon or ability in the inventory: its name, level and cards, with its use (equip),
	/// info and upgrade buttons.
	/// </summary>
	public class InventoryItemView : View
	{
		public IWeaponAndAbility data;

		public tk2dUIItem btnUse;
		public tk2dUIItem btnInfo;
		public tk2dUIItem btnUpgrade;

		public tk2dTextMesh lbName;
		public tk2dTextMesh lbLevel;
		public tk2dTextMesh lbCards;

		/// <summary>
		/// Shows the cards against those the next level takes (0 in the table: max level); the
		/// upgrade button shows once they are held.
		/// </summary>
		public void Init (IWeaponAndAbility data)
		{
			this.data = data;
			int next = ConfigReader.ReadCardLevelData () [data.rarityType] [data.Level];
			lbName.text = data.DisplayName;
			lbLevel.text = data.Level.ToString ();
			lbCards.text = next == 0 ? "Max Level" : data.Cards + "/" + next;
			btnUpgrade.gameObject.SetActive (next > 0 && data.Cards >= next);
		}
	}
}
