/*
 * Passive ability record that pairs fixed raw data with the player's cards, level and equipped
 * room id. It turns the raw numbers into level-scaled bonuses and display templates. SetData and
 * ToJson move the three mutable values in and out for saving. The other interface members are
 * either fixed or plain stored values.
 */
using UnityEngine;
using com.ootii.Messages;
using VellaDor.Zombie.Constant;
using VellaDor.Database.Google;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Short labels appended to the bonus format templates built by PassivenName.
	/// </summary>
	public sealed class PassiveDisplay{
		public static readonly string Damage = "DMG";
		public static readonly string AttackSpeed = "ATK SPD";
		public static readonly string ZombieHp = "Z HP";
		public static readonly string ZombieSpeed = "Z SPD";
		public static readonly string Prenalty = "Z TRAPS";
	}

	[System.Serializable]
	public class PassiveAbilityData : WeaponAndAbilityElement<PassiveAbilityRawData>, IWeaponAndAbility
	{

		public PassiveAbilityData (string Name, PassiveAbilityRawData AbilityInfo)
		{
			this.Name = Name;
			Data = AbilityInfo;
			// Starts at 0, the same value that ResetByName and ResetAll in
			// WeaponAndAbilityCollection restore.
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

		public override PassiveAbilityRawData Data { get; set; }

		#endregion

		public JSONObject ToJson ()
		{
			var result = new JSONObject ();
			result.AddField ("Name", Name);
			result.AddField ("Cards", Cards);
			result.AddField ("Level", Level);
			result.AddField ("roomIdEquip", roomIdEquip);
	
			return result;
		}

		public void SetData (int Cards, int Level, int roomIdEquip)
		{
			this.Cards = Cards;
			this.Level = Level;
			this.roomIdEquip = roomIdEquip;
		}


		#region IWeaponAndAbility implementation

		public bool isWeapon {
			get {
				return false;
			}
		}

		public bool isActiveAbility {
			get {
				return false;
			}
		}

		public bool isPassiveAbility {
			get {
				return true;
			}
		}

		/// <summary>
		/// Returns a template with a {0} placeholder for the bonus value. An i of 1 picks the first
		/// label, and any other i picks the second, which is empty for single-bonus types. For
		/// example, DamageNAttackSpeed with i = 2 gives "{0}% ATK SPD". PernaltyZombie drops the
		/// percent sign, and unlisted types fall to the zombie-speed label.
		/// </summary>
		string PassivenName (int i)
		{
			switch (Data.PASSIVEBONUSTYPE) {
				case PassiveBonusType.AttackSpeed:
					return "{0}% " + (i == 1 ? PassiveDisplay.AttackSpeed : string.Empty);					
				case PassiveBonusType.AttackSpeedNZombieSpeed:
					return "{0}% " + (i == 1 ? PassiveDisplay.AttackSpeed : PassiveDisplay.ZombieSpeed);
				case PassiveBonusType.Damage:
					return "{0}% " + (i == 1 ? PassiveDisplay.Damage : string.Empty);
				case PassiveBonusType.DamageNAttackSpeed:
					return "{0}% " + (i == 1 ? PassiveDisplay.Damage : PassiveDisplay.AttackSpeed);			
				case PassiveBonusType.DamageNZombieSpeed:
					return "{0}% " + (i == 1 ? PassiveDisplay.Damage : PassiveDisplay.ZombieSpeed);					
				case PassiveBonusType.PernaltyZombie:
					return "{0} " + (i == 1 ? PassiveDisplay.Prenalty : string.Empty);				
				case PassiveBonusType.ZombieHP:
					return "{0}% " + (i == 1 ? PassiveDisplay.ZombieHp : string.Empty);				
				default:
					return "{0}% " + (i == 1 ? PassiveDisplay.ZombieSpeed : string.Empty);
			}
		}

		public double atk {get;set;}

		public double speed {get;set;}

		public double areaDame {get;set;}

		public float firstBonus {
			get{ 
				// Grows linearly from level 1: base 5, upgrade 2 and Level 3 give 5 + 2 × 2 = 9,
				// and Level 0 would give less than the base.
				var realVal = Data.Firstbonus + (Level - 1) * Data.Firstupgradebonus;
				// Only PernaltyZombie values are divided by 100 before returning.
				return Data.PASSIVEBONUSTYPE == PassiveBonusType.PernaltyZombie ? realVal/100 : realVal;
			}
			// Writes are ignored; the bonus is always derived from Data and Level.
			set{ }
		}
		public float secondBonus {
			get{ 
				var realVal = Data.Secondbonus + (Level - 1) * Data.Secondupgradebonus;
				return Data.PASSIVEBONUSTYPE == PassiveBonusType.PernaltyZombie ? realVal/100 : realVal;
			}
			set{ }
		}

		public string firstBonusName {
			get {
				return PassivenName (1);
			}
		}

		public string secondBonusName {
			get {
				return PassivenName (2);
			}
		}

		/// <summary>
		/// Unlike in the active ability, these four are plain stored values with no link to Data.
		/// </summary>
		public float ability {
			get ;
			set;
		}
		public float activeTime {
			get ;
			set;
		}
		public float coolDown {
			get ;
			set;
		}
		public string abilityName {
			get ;
			set;
		}

		public int unlockAt {
			get {
				return Data.Unlockat;
			}
		}

		public bool isNew {
			get;
			set;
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
