using UnityEngine;
using com.ootii.Messages;
using VellaDor.Zombie.Constant;
using VellaDor.Database.Google;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Active ability entry. Card count, level and equipped room are player state; everything else
	/// is read from the raw data row.
	/// </summary>
	[System.Serializable]
	public class ActiveAbilityData : WeaponAndAbilityElement<ActiveAbilityRawData>, IWeaponAndAbility
	{

		public ActiveAbilityData (string Name, ActiveAbilityRawData AbilityInfo)
		{
			this.Name = Name;
			Data = AbilityInfo;
			// Zero means not equipped in any room; ResetByName and ResetAll set this value back.
			roomIdEquip = 0;
		}

		public string DisplayName {
			get {
				return Data.Displayname;
			}
		}

		public override string Name { get; set; }

		public string Description {
			get {
				return Data.Description;
			}
		}

		public override int Cards {
			get ;
			set;
		}

		public override int Level {
			get ;
			set;
		}

		#region implemented abstract members of WeaponAndAbilityElement

		public override string image {
			get {
				return Data.Name;
			}
			// The value is ignored; the image is always derived from data.
			set { }
		}

		public override RarityType rarityType {
			get {
				return Data.RARITYTYPE;
			}
			// The value is ignored; the rarity is always derived from data.
			set { }
		}

		public override int roomIdEquip { get ; set ; }

		public override ActiveAbilityRawData Data { get; set; }

		#endregion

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

		#region IWeaponAndAbility implementation

		public bool isWeapon {
			get {
				return false;
			}
		}

		public bool isActiveAbility {
			get {
				return true;
			}
		}

		public bool isPassiveAbility {
			get {
				return false;
			}
		}

		public double atk {get;set;}

		public double speed {get;set;}

		public double areaDame {get;set;}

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

		public float ability {
			get {
				// Level 1 gives the base value and each level above adds one upgrade step.
				// Example: base 10, upgrade 2, level 3 gives 14.
				return Data.Baseability + (Level - 1) * Data.Upgradeability;
			}
			// The value is ignored; the ability is always derived from data.
			set { }
		}
		public float activeTime {
			get {
				// Same level scaling as ability.
				return Data.Activetime + (Level - 1) * Data.Upradeactivetime;
			}
			// The value is ignored; the active time is always derived from data.
			set { }
		}

		public float coolDown {
			get {
				return Data.Cooldown;
			}
			// The value is ignored; the cooldown is always derived from data.
			set { }
		}

		public string abilityName {
			get {
				// The colon is part of the returned text, so callers put the value after it.
				return Data.Abilityname + ":";
			}
			// The value is ignored; the ability name is always derived from data.
			set { }
		}

		public int unlockAt {
			get {
				return Data.Unlockat;
			}
		}

		public bool isNew {
			get; set;
		}

		public double baseDamage {
			get {
				return 0;
			}
		}

		public double baseSpeed {
			get {
				return 0;
			}
		}
		#endregion
	}
}
