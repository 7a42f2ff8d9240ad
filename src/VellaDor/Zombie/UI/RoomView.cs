/*
 * Drives one floor's visuals. Awake maps four RoomState values to child state objects, Init fills
 * labels, sprites, effects and weapon/ability slots from an IRoomData, and SetState shows only the
 * matching state object. roomModel, set by Init, is shared state read by later calls such as
 * ShowRoomLevelUpMessage and the equip methods, so Init has to run first. UpdatePosgressBar,
 * ToggleFullRoomProgressBar and SetGasProduction guard their writes, so repeated calls change the
 * UI only on real transitions.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using VellaDor.Utils;
using DG.Tweening;
using strange.extensions.mediation.impl;
using VellaDor.Database.Google;
using VellaDor.Zombie.Model;
using VellaDor.Big;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Service.Server;
using VellaDor.Zombie.Tutorial;

namespace VellaDor.Zombie.UI
{
	public class RoomView : EventView
	{

		/// <summary>
		/// Levels at or above this value show the bare number with no "level " prefix.
		/// </summary>
		public static int ROOM_MAX_LEVEL = 1000000;

		public NormalUI normalUI;

		public RoomLevelUpUI levelUpUI;

		public BuildFloorUI buildFloorUI;

		public BuildFloorWithBluePrint buildFloorWithBluePrintUI;

		public tk2dSprite roomSprite;

		public tk2dUIItem roomUI;

		public tk2dUIItem btnBuildFloor;

		public tk2dUIItem btnLevelUp;

		public int RoomID;

		public GameObject bluePrintState;

		public GameObject buildFloorState;

		public GameObject normalState;

		public GameObject levelUpState;
        
		public GameObject yoloBoostAnim;
		public Transform survivorOriginalParent;
		public Vector3 survivorOriginalPosition;
		public Vector3 survivorAddPos;

		public static RoomView currentRoomView;
		public GameObject roomFx;
		public GameObject centerObj;

		/// <summary>
		/// Filled in Awake with only four states. SetState with any other state, such as
		/// LockedState, therefore hides all four.
		/// </summary>
		private Dictionary<RoomState, GameObject> stateCollection = new Dictionary<RoomState, GameObject>();

		public RoomMediator roomMediator;

		public static string FLOOR_NOT_READY_SPRITE = "floor_notReady";
		public static string FLOOR_READY_SPRITE = "floor_ready";

		public GetOneBluePrintSignal	getOneBluePrintSignal 	= new GetOneBluePrintSignal();

		public WeaponAndAbilityUI weaponUI;
		public WeaponAndAbilityUI abilityUI;

		public IRoomData roomModel;
		public IWeaponAndAbility weaponModel;
		public IWeaponAndAbility abilityModel;

		[Inject]
		public RoomLevelUpAchievementConfig RoomAchievement { get;set; }
		[Inject]
		public IGlobalGameState globalGameState{ get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData{ get; set; }
		public AutoCollectProudctionSignal autoCollectProductionSignal = new AutoCollectProudctionSignal();

		protected override void Awake ()
		{
			stateCollection.Add (RoomState.BluePrintState, bluePrintState);
			stateCollection.Add (RoomState.NormalState, normalState);
			stateCollection.Add (RoomState.LevelUpState, levelUpState);
			stateCollection.Add(RoomState.BuildFloorState, buildFloorState);
		}

		/// <summary>
		/// Tweens the label colors over 0.3 s. Only the active branch switches the blueprint build
		/// button to its done sprite; the inactive branch leaves that button unchanged.
		/// </summary>
		internal void SetBuildFloorActiveState (bool isActive)
		{
			if (isActive) {
				buildFloorUI.lbPrice.DOColor (buildFloorUI.activePriceColor, 0.3f);
				buildFloorUI.lbFloorName.DOColor (buildFloorUI.activeFloorNameColor, 0.3f);
				buildFloorUI.spBuildFloor.SetSprite (buildFloorUI.activeIcon);
				roomSprite.SetSprite (FLOOR_READY_SPRITE);

				buildFloorWithBluePrintUI.btnBluePrint.GetComponent<tk2dBaseSprite> ().SetSprite (IconName.BuildFloorDone);
			} else {
				buildFloorUI.lbPrice.DOColor (buildFloorUI.inActivePriceColor, 0.3f);
				buildFloorUI.lbFloorName.DOColor (buildFloorUI.inActiveFloorNameColor, 0.3f);
				buildFloorUI.spBuildFloor.SetSprite (buildFloorUI.inActiveIcon);
				roomSprite.SetSprite (FLOOR_NOT_READY_SPRITE);
			}

		}


		/// <summary>
		/// Keeps the room's stored name, the cached model and the slot UI in step.
		/// </summary>
		public void EquipWeapon(IWeaponAndAbility weapon)
		{
			roomModel.WeaponName = weapon.Name;
			weaponModel = weapon;
			weaponUI.Init (weaponModel);
		}

		public void EquipAbility(IWeaponAndAbility ability)
		{
			roomModel.AbilityName = ability.Name;
			abilityModel = ability;
			abilityUI.Init (abilityModel);
		}


		/// <summary>
		/// Remove runs while weaponUI still holds the item, so the item's roomIdEquip is cleared
		/// before the name and model are dropped.
		/// </summary>
		public void RemoveWeapon()
		{
			weaponUI.Remove ();
			roomModel.WeaponName = string.Empty;
			weaponModel = null;
		}

		public void RemoveAbility()
		{
			abilityUI.Remove ();
			roomModel.AbilityName = string.Empty;
			abilityModel = null;
		}

		public void ResetSmallBluePrint()
		{
			if(normalUI.bluePrintView != null)
				normalUI.bluePrintView.HideFullFX ();
		}
		internal void SetGasProduction (string nextValue)
		{
			// Skips only the exact string "0": "0" is ignored, while "0.5" or "10" is written.
			if (nextValue.Length == 1 && nextValue [0] == '0') {
				return;
			}

			normalUI.lbGasProduction.text = nextValue;

		}

		internal void SetNextUpgradePrice (string nextValue)
		{
			levelUpUI.lbLevelPrice.text = nextValue;
		}

		internal void SetState (RoomState state)
		{
			foreach (var item in stateCollection) {
				if (item.Key == state) {
					item.Value.gameObject.SetActive (true);
				} else {
					item.Value.gameObject.SetActive (false);
				}
			}

			DoMoreStuffAtState (state);



		}

		void DoMoreStuffAtState (RoomState state)
		{
			switch (state) {
			case RoomState.NormalState:

				break;
			case RoomState.LevelUpState:
				break;
			case RoomState.BluePrintState:
				break;
			case RoomState.UnlockedState:

				break;
			case RoomState.LockedState:

				break;
			case RoomState.FacebookState:
				break;
			}
		}

		internal void ToggleFullRoomProgressBar (double loadingTime)
		{
			// Below 0.2 the gas bar is swapped for the full bar and a yellow glow tween. The
			// activeSelf checks make each swap, and so the tween, happen once per transition.
			if (loadingTime < 0.2f) {
				if (normalUI.gasProgressBar.gameObject.activeSelf == true) {
					normalUI.spFullGlow.gameObject.SetActive (true);
					normalUI.spFullGlow.DOColor (Color.yellow, 0.4f).SetEase (Ease.Flash);
					normalUI.fullProgressBar.SetActive (true);
					normalUI.gasProgressBar.gameObject.SetActive (false);
				}
			} else {
				if (normalUI.gasProgressBar.gameObject.activeSelf == false) {
					normalUI.spFullGlow.gameObject.SetActive (false);
					normalUI.fullProgressBar.SetActive (false);
					normalUI.gasProgressBar.gameObject.SetActive (true);
				}
				
			}

		}

		internal void Init (IRoomData roomModel)
		{
			this.roomModel = roomModel;
			normalUI.lbFloorName.text = I2.Loc.ScriptLocalization.Get (roomModel.Info.DisplayName);
			normalUI.gasProgressBar.Value = 0;

			// Loads the effect prefab by room ID, for example ID 3 loads
			// "Prefabs/RoomFX/ZF_EffectFloor3". It starts hidden and is shown only when the room
			// is unlocked.
			roomFx = Instantiate (Resources.Load<GameObject> ("Prefabs/RoomFX/ZF_EffectFloor" + roomModel.Info.ID));
			roomFx.transform.SetParent (centerObj.transform);
			roomFx.transform.localPosition = Vector3.zero;
			
			roomFx.SetActive (false);
			

			// Rooms that need blueprints fill the blueprint panel. The other rooms fill the price
			// panel, showing "Free" when Price is 0.
			if (roomModel.UnlockCondition.BlueprintNumber > 0) {
				var stringBuilder = new StringBuilder ();
				stringBuilder.AppendFormat (I2.Loc.ScriptLocalization.Get ("TID_BUILD_FLOOR_2"), roomModel.Info.ID.ConvertNumberToOrdinalIndicator ());
				buildFloorWithBluePrintUI.lbFloorName.text = stringBuilder.ToString ();
				buildFloorWithBluePrintUI.lbPrice.text = roomModel.UnlockCondition.BigPrice.ConvertToWackyString ();
			} else {
				buildFloorUI.lbPrice.text = roomModel.UnlockCondition.Price != 0.0 ? roomModel.UnlockCondition.BigPrice.ConvertToWackyString () : "Free";
				StringBuilder tempString = new StringBuilder ();
				tempString.AppendFormat (I2.Loc.ScriptLocalization.Get ("TID_BUILD_FLOOR_1"), roomModel.Info.ID.ConvertNumberToOrdinalIndicator ());
				buildFloorUI.lbFloorName.text = tempString.ToString ();
			}

			if (!roomModel.IsUnlocked) {
				roomSprite.SetSprite (FLOOR_NOT_READY_SPRITE);
			} else {
				// Sprite name from the zero-padded RoomID plus one: RoomID 4 gives "floor_05".
				// UnlockRoom uses the same rule.
				roomSprite.SetSprite ("floor_" + (RoomID + 1).ToString ("00"));
				roomFx.SetActive (true);
			}

			SetLevelUpView (roomModel);

			SetNextUpgradePrice (roomModel.NextUpgradePrice.ConvertToWackyString());

			// This Part for Room  Level Up 
			ShowRoomLevelUpMessage (roomModel.NextLevelEffected);

			// Show streaming revenue rate
			ShowRateDisPlay (roomModel);

			// Weapon and Ability
			weaponModel = weaponAndAbilityData.FindByName (roomModel.WeaponName);
			abilityModel = weaponAndAbilityData.FindByName (roomModel.AbilityName);

			// Init handles a null model by showing the empty slot.
			weaponUI.Init (weaponModel);
			abilityUI.Init (abilityModel);


		}

		public void ShowRateDisPlay(IRoomData roomModel)
		{
			if (roomModel.RateDisplay) 
			{
				normalUI.lbrevenueRate.gameObject.SetActive (true);
				SetRevenueRate (roomModel.RoomRevenuePerSecond);
			}
			else
			{
				normalUI.lbrevenueRate.gameObject.SetActive (false);

			}

		}

		public void SetRevenueRate(BigDouble value)
		{
			normalUI.lbrevenueRate.text =  string.Format(I2.Loc.ScriptLocalization.Get ("TID_ROOMVIEW_REVENUERATE"),value.ConvertToWackyString ());
		}

		public void OnChangeRevenueRate(IRoomData roomModel)
		{
			SetRevenueRate (roomModel.RoomRevenuePerSecond);
		
		}

		public void GenerateSmallBluePrintPart (IRoomData roomData)
		{
			UnityEngine.Object _smallBluePart = null;

			// Rooms with ID 9 or lower use the fixed three-part prefab and count as full at
			// exactly 3 parts. Higher IDs load a prefab by BlueprintNumber and are full once the
			// collected total reaches it. For example, 5 of 5 shows the full part, and 3 of 5
			// opens each collected part.
			if (roomData.Info.ID <= 9) {
				_smallBluePart = Resources.Load (ResourceConfig.SmallBluePrint3);
			} else {
				_smallBluePart = Resources.Load (ResourceConfig.SmallBluePrintPrefix + roomData.UnlockCondition.BlueprintNumber);
			}

			var blueprintTotalNumber = roomData.BluePrint.TotalBluePrint;
			var bluePrintNumber = roomData.UnlockCondition.BlueprintNumber;
			var isFullBluePart = false;

			if (roomData.Info.ID <= 9) {
				if (roomData.BluePrint.TotalBluePrint == 3) {
					isFullBluePart = true;
				}
			} else {
				if (blueprintTotalNumber >= bluePrintNumber) {
					isFullBluePart = true;
				}
			}


			GameObject bluePart = Instantiate (_smallBluePart) as GameObject;
			bluePart.transform.SetParent (normalState.transform);
			// Parented under normalState at a fixed local offset.
			bluePart.transform.localPosition = new Vector3 (16, 4, 0);

			normalUI.bluePrintView = bluePart.GetComponent<BluePrintPartView>();
			if (isFullBluePart) {
				normalUI.bluePrintView.fullPart.gameObject.SetActive (true);
			} else {
				for (int i = 0; i < roomData.BluePrint.Data.Count; i++) {
					normalUI.bluePrintView.OpenPart (roomData.BluePrint.Data [i], roomData.Info.ID, false);
				}
			}
		}

		internal void ShowRoomLevelUpMessage (int key)
		{
			// A key with no achievement, or one below the current level, shows the all-unlocked
			// text and hides the bonus icon.
			if (!RoomAchievement.SingleRoom.ContainsKey (key) || key < roomModel.Level) {
				levelUpUI.bonusIcon.gameObject.SetActive (false);
				levelUpUI.lbLevelBonus.text = "All Achievements Unlocked";
				return;
			}
			IRoomLeveUpAchievement achievement = RoomAchievement.SingleRoom [key];
			// A bonus type not listed here keeps whatever sprite the icon already had.
			switch (achievement.BonusType) {
			case BonusType.CollectingTimeSpeed:
				levelUpUI.bonusIcon.SetSprite (IconName.LevelRewardTimeFaster);
				break;
			case BonusType.Profit:
				levelUpUI.bonusIcon.SetSprite (IconName.LevelRewardMoreProfit);
				break;
			case BonusType.AtkDmg:
				levelUpUI.bonusIcon.SetSprite (IconName.LevelRewardAtkDame);
				break;
			case BonusType.AtkSpeed:
				levelUpUI.bonusIcon.SetSprite (IconName.LevelRewardAtkSpeed);
				break;
			}
				
			levelUpUI.lbLevelBonus.gameObject.SetActive (true);

			// The level in the text comes from roomModel.NextLevelEffected, not from key; Init
			// passes that same value as key.
			levelUpUI.lbLevelBonus.text = string.Format (I2.Loc.ScriptLocalization.Get ("TID_LEVELUP_10"), roomModel.NextLevelEffected) + achievement.Message;
		}

		internal void DisableLevelUpMesasge ()
		{
			levelUpUI.lbLevelBonus.gameObject.SetActive (false);
		}

		internal void GenerateBluePrintPart (IRoomData roomData)
		{
			// Only rooms with ID above 9 get the large blueprint.
			if (roomData.Info.ID > 9) {
				var bluePart = Resources.Load<GameObject> ("BluePrint/BluePrint" + roomData.UnlockCondition.BlueprintNumber);
				GameObject eff = Instantiate (bluePart);
				GameUtils.ChangeDepthAndSortingLayer (eff.transform, 4, SortingLayer.Game);
				eff.transform.SetParent (bluePrintState.transform);
				eff.transform.localPosition = new Vector3 (0.1f, -0.34f, 0);
				eff.transform.localScale = Vector3.one * 0.5f;
				BluePrintPartView bluePrintEffect = eff.GetComponent<BluePrintPartView> ();
				bluePrintEffect.SetMainPart (roomData.Info.ID);
				// Rooms that are not first-time unlocked, or that can already build, show all
				// parts 1..BlueprintNumber; otherwise only the collected part indices are opened.
				if (!roomData.IsFirstTimeUnlocked || roomData.IsAbleToBuildWithBluePrint) {
					for (int i = 1; i <= roomData.UnlockCondition.BlueprintNumber; i++) {

						bluePrintEffect.OpenPart (i, roomData.Info.ID, true);
					}
				} else {
					for (int i = 0; i < roomData.BluePrint.Data.Count; i++) {
						bluePrintEffect.OpenPart (roomData.BluePrint.Data [i], roomData.Info.ID, true);
					}
				}

				if (!roomData.IsFirstTimeUnlocked || roomData.BluePrint.TotalBluePrint == roomData.UnlockCondition.BlueprintNumber || roomData.IsAbleToBuildWithBluePrint) {
					// The build button turns active only if the player's gas also covers the
					// unlock price.
					if (ServiceLocator.Get<SignalManager>().playerData.Detail.gas >= roomData.UnlockCondition.BigPrice) {
						buildFloorWithBluePrintUI.btnBluePrint.GetComponent<tk2dBaseSprite> ().SetSprite (IconName.BuildFloorDone);
						SetBuildFloorActiveState (true);
					}
				}
				buildFloorWithBluePrintUI.bluePrintPart = bluePrintEffect;
			}
		}

		internal void RunLoadingTime (float startValue, float endValue, bool isLooop = true)
		{

		}

		public void UpdatePosgressBar (double dbBalue)
		{
			float value = (float)dbBalue;
			if (float.IsPositiveInfinity (value)) {
				value = float.MaxValue;
			} else if (float.IsNegativeInfinity (value)) {
				value = float.MinValue;
			}
			// Throttles writes. Exact 0 or 1 and any drop are always applied, and a rise is
			// applied only when it is larger than 0.01. From 0.50, a new value of 0.505 is
			// skipped, 0.52 is written and 0.30 is written.
			if (value == 1.0f || value == 0 || value - normalUI.gasProgressBar.Value > 0.01f || normalUI.gasProgressBar.Value > value) {

				normalUI.gasProgressBar.Value = value;


			}

		}

		internal void ShowCharacter (bool isShowed)
		{
			normalUI.survivorAnimation.gameObject.SetActive (isShowed);
			if (isShowed) {
				// Adds an x offset in [-3, 7.5) plus survivorAddPos to the current position, so
				// each call that shows the character moves it further.
				normalUI.survivorAnimation.transform.localPosition += ((new Vector3 (UnityEngine.Random.Range (-1f, 2.5f) * 3, 0f)) + survivorAddPos);
			}
			
		}

		public void FirstEnableSurvivorAnimation ()
		{
			// Unity cannot start a coroutine on an inactive object, so the call is skipped when
			// the object is inactive.
			if (gameObject.activeSelf) {
				StartCoroutine ("FirstEnableSurvivorAnimationIE");
			}
		}

		private IEnumerator FirstEnableSurvivorAnimationIE ()
		{
			// Waits one frame at a time until the global state is Normal.
			while (globalGameState.currentState != GameState.Normal) {
				yield return null;
			}

			Vector2 position = new Vector2 ();
			// Mana position per RoomID; an ID outside 0..14 leaves it at (0, 0).
			switch (RoomID) {
			case 0:
				position = new Vector2 (-2.6f, 11.3f);
				break;
			case 1:
				position = new Vector2 (-4.2f, 11.3f);
				break;
			case 2:
				position = new Vector2 (-3f, 11.3f);
				break;
			case 3:
				position = new Vector2 (-3f, 11.3f);
				break;
			case 4:
				position = new Vector2 (-3f, 11.3f);
				break;
			case 5:
				position = new Vector2 (0.4f, 11.3f);
				break;
			case 6: 
				position = new Vector2 (-4f, 11.3f);
				break;
			case 7:
				position = new Vector2 (-5.7f, 11.3f);
				break;
			case 8:
				position = new Vector2 (-4.7f, 11.3f);
				break;
			case 9:
				position = new Vector2 (-2.3f, 12.5f);
				break;
			case 10:
				position = new Vector2 (-2.3f, 12.5f);
				break;
			case 11:
				position = new Vector2 (-4.1f, 12.3f);
				break;
			case 12:
				position = new Vector2 (-2.8f, 12.3f);
				break;
			case 13:
				position = new Vector2 (-4f, 12.3f);
				break;
			case 14:
				position = new Vector2 (-4.45f, 12.3f);
				break;
			}
			normalUI.mana.transform.localPosition = position;
			normalUI.mana.GetComponent<ParticleSystem> ().Play ();
			normalUI.survivorAnimation.GetComponent <Animation> ().enabled = true;
			normalUI.survivorAnimation.GetComponent <Animation> ().Play ("character_anim");
			yield break;
		}

		internal void SetLevelUpView (IRoomData roomData)
		{
			if (roomData.Level < ROOM_MAX_LEVEL) {
				levelUpUI.lbLevelNumber.text = "level " + roomData.Level.ToString ();
			} else {
				levelUpUI.lbLevelNumber.text = ROOM_MAX_LEVEL.ToString();
			}

			levelUpUI.lbLevelPrice.text = roomData.NextUpgradePrice.ConvertToWackyString();

			// Fraction of the way between the previous and next effected levels: level 30 with
			// previous 25 and next 50 gives 5/25 = 0.2.
			levelUpUI.lvlProgressBar.Value = (roomData.Level - roomData.PreviousLevelEffected) * 1f / (roomData.NextLevelEffected - roomData.PreviousLevelEffected);
		}

		internal void ActiveLevelUpAction (bool active)
		{
			// Passing true shows the spDisable overlay.
			levelUpUI.spDisable.gameObject.SetActive (active);
		}

		internal void HideAllState ()
		{
			foreach (var item in stateCollection) {

				item.Value.gameObject.SetActive (false);
			}
		}

		public void SetClickFeedback()
		{

		}

		internal void SetRoomPrice (string price)
		{

		}

		internal void UnlockRoom ()
		{
			roomFx.SetActive (true);
			roomSprite.SetSprite ("floor_" + (RoomID + 1).ToString ("00"));
		}
	}
}
