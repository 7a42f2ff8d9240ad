/*
 * Serializable groups of tk2d and TextMeshPro widgets for a room's build, level-up, normal and
 * weapon/ability panels, held as fields of RoomView so they can be assigned in the Unity
 * inspector. Only WeaponAndAbilityUI has behavior. Its Init fills one equipment slot from an
 * item's rarity, level and card progress, and its Remove puts the slot back to its empty
 * placeholder and clears the item's roomIdEquip.
 */
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	[System.Serializable]
	public class BuildFloorUI
	{
		public tk2dTextMesh lbFloorName;
		public tk2dTextMesh lbPrice;
		
		public string inActiveIcon;
		public string activeIcon;
		public tk2dSprite spBuildFloor;
		
		public Color inActiveFloorNameColor;
		public Color activeFloorNameColor;
		public Color inActivePriceColor;
		public Color activePriceColor;

	}

	[System.Serializable]
	public class BuildFloorWithBluePrint
	{
		public tk2dTextMesh lbFloorName;
		public tk2dTextMesh lbPrice;
		public BluePrintPartView bluePrintPart;
		public tk2dUIItem btnBluePrint;
	}

	[System.Serializable]
	public class RoomLevelUpUI
	{
		public tk2dUIProgressBar lvlProgressBar;
		public tk2dTextMesh lbLevelNumber;
		public tk2dTextMesh lbLevelPrice;
		public tk2dSprite spSurvivor;
		public tk2dSprite spDisable;
		public tk2dTextMesh lbLevelBonus;

        public Animator sprite;
		public tk2dSprite bonusIcon;
		public GameObject particleProgressBar;

		public GameObject btnLevelUp;
		public tk2dUIItem btnWeapon;
		public tk2dUIItem btnAbility;
		public tk2dUIItem btnInfo;
		public GameObject bg;
        public GameObject bgWithArrow;
        public ParticleSystem arrow;
		public GameObject note;
	}


	[System.Serializable]
	public class NormalUI
	{
		public tk2dTextMesh lbFloorName;
		public tk2dTextMesh lbGasProduction;
		public GameObject fullProgressBar;
		public tk2dUIProgressBar gasProgressBar;
		public tk2dSpriteAnimator survivorAnimation;
		public GameObject mana;
		public BluePrintPartView bluePrintView;
		public tk2dBaseSprite spFullGlow;
		public GameObject particle;
		public GameObject collectGas;
		public GameObject iconGas;
		public TMPro.TMP_Text lbGPS;
		public TMPro.TextMeshPro lbrevenueRate;
	}


	[System.Serializable]
	public class WeaponAndAbilityUI
	{
		public tk2dSprite levelBackground;
		public tk2dSprite icon;
		/// <summary>
		/// rarity sprite
		/// </summary>
		public tk2dSprite border;
		public tk2dTextMesh lbLevel;
		public tk2dUIProgressBar progressBar;
		public GameObject fullBar;

		public IWeaponAndAbility data;
		/// <summary>
		/// Stores the item before the null check, so a null item reaches Remove with data already
		/// null: only the visuals reset, and no roomIdEquip is cleared.
		/// </summary>
		public void Init (IWeaponAndAbility data)
		{
			this.data = data;

			if (data == null) {
				Remove ();
				return;
			}
			levelBackground.SetSprite ("item_level");
			levelBackground.scale = new Vector3(1f, 1f, 1f);
			progressBar.gameObject.SetActive (true);
		
		// Indexes the rarity-to-sprite table by the item's rarity, so every rarity the items use
		// needs an entry in that table.
		border.SetSprite (Database.Google.DatabaseEnum.raritySprite [data.rarityType]);
		lbLevel.text = data.Level.ToString ();
			float cards = data.Cards;
			// Cards needed for the next level, looked up by rarity and then by current level.
			float cardOpenRequired = Battle.ConfigReader.ReadCardLevelData()[data.rarityType][data.Level];
			// Clamps the fill to 1. For example, 3 of 5 cards gives 0.6 and keeps the sliced bar
			// visible, while 6 of 5 gives 1 and swaps the sliced bar for fullBar.
			progressBar.Value = (cards / cardOpenRequired >= 1) ? 1 : (cards / cardOpenRequired);
			if (cards >= cardOpenRequired) {
				progressBar.slicedSpriteBar.gameObject.SetActive (false);
				fullBar.SetActive (true);
			} else {
				progressBar.slicedSpriteBar.gameObject.SetActive (true);
				fullBar.SetActive (false);
			}

			// A requirement of 0 hides the whole bar, whatever the fill and fullBar branches above
			// set.
			if (cardOpenRequired == 0) {
				progressBar.gameObject.SetActive (false);
			}
			

			icon.SetSprite (data.Name);
		}

		/// <summary>
		/// Clears roomIdEquip on the current item before dropping it, so the item is released only
		/// when Remove is called while data is still set, as RoomView.RemoveWeapon does.
		/// </summary>
		public void Remove()
		{
			if (data != null) {
				data.roomIdEquip = 0;
			}
			data = null;
			// Picks the placeholder from the icon GameObject's name: "Weapon" gets the weapon
			// placeholder, and any other name gets the ability one.
			if(icon.name == "Weapon")
			{
				icon.SetSprite("weapon_default");
			}
			else
			{
				icon.SetSprite("ability_default");
			}
			lbLevel.text = string.Empty;
			
			levelBackground.SetSprite("btn_plus");
			// Shrinks the level background to 0.7 for the plus button; Init sets it back to 1.
			levelBackground.scale = new Vector3(0.7f, 0.7f, 1f);
			border.SetSprite (Database.Google.DatabaseEnum.raritySprite [Database.Google.RarityType.Normal]);
			progressBar.gameObject.SetActive (false);
			
		}
	}
}
