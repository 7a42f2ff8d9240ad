using VellaDor.Database.Google;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Weapon entry. Card count, level and equipped room are player state; the rest is read from
	/// the raw data row.
	/// </summary>
	[System.Serializable]
	public class WeaponData : WeaponAndAbilityElement<WeaponRawData>, IWeaponAndAbility
	{

		public WeaponData (string Name, WeaponRawData WeaponInfo)
		{
			this.Name = Name;
			Data = WeaponInfo;
			// Zero means not equipped in any room.
			roomIdEquip = 0;
		}

		/// <summary>
		/// The weapon sheet has no display name or description column, so the name stands for
		/// both names and the description is empty.
		/// </summary>
		public string DisplayName {
			get {
				return Data.Name;
			}
		}

		public override string Name { get; set; }

		public string Description {
			get {
				return string.Empty;
			}
		}

		public override int Cards { get; set; }

		public override int Level { get; set; }

		public override string image {
			get {
				return Data.Name;
			}
			set {
			}
		}

		public override RarityType rarityType {
			get {
				return Data.RARITYTYPE;
			}
			set {
			}
		}

		public override int roomIdEquip { get; set; }

		public override WeaponRawData Data { get; set; }

		/// <summary>
		/// Called when loading a save; all three player fields are overwritten together.
		/// </summary>
		public void SetData (int Cards, int Level, int roomIdEquip)
		{
			this.Cards = Cards;
			this.Level = Level;
			this.roomIdEquip = roomIdEquip;
		}

		public JSONObject ToJson ()
		{
			var result = new JSONObject ();
			result.AddField ("Name", Name);
			result.AddField ("Cards", Cards);
			result.AddField ("Level", Level);
			result.AddField ("roomIdEquip", roomIdEquip);

			return result;
		}

		public bool isWeapon {
			get {
				return true;
			}
		}

		public bool isActiveAbility {
			get {
				return false;
			}
		}

		public bool isPassiveAbility {
			get {
				return false;
			}
		}

		public double atk { get; set; }

		public double speed { get; set; }

		public double areaDame { get; set; }

		public float firstBonus { get; set; }

		public float secondBonus { get; set; }

		public string firstBonusName {
			get {
				return null;
			}
		}

		public string secondBonusName {
			get {
				return null;
			}
		}

		public float ability { get; set; }

		public float activeTime { get; set; }

		public float coolDown { get; set; }

		public string abilityName { get; set; }

		public int unlockAt {
			get {
				return Data.Unlockat;
			}
		}

		public bool isNew { get; set; }

		public double baseDamage {
			get {
				return atk;
			}
		}

		public double baseSpeed {
			get {
				return speed;
			}
		}
	}
}
