// The engine's scenes for the host: the objects that the engine's scene files would hold, built blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using VellaDor.Zombie;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Battle.UIView;
using VellaDor.Zombie.Tutorial;
using VellaDor.Zombie.UI;

namespace Host
{
	public static class Scenes
	{
		/// <summary>One object of a scene: its path under the scene's root (or prefab), its tag, the component types it carries.</summary>
		sealed class Part
		{
			public readonly string Path, Tag;
			public readonly Type[] Types;

			public Part (string path, string tag, params Type[] types)
			{
				Path = path;
				Tag = tag;
				Types = types;
			}
		}

		// The loading scene: a main camera, and the root whose Awake builds LoadingContext and sizes its tk2d camera.
		static readonly Part[] Loading = {
			new Part ("Main Camera", "MainCamera", typeof (Camera)),
			new Part ("LoadingGameRoot", null, typeof (tk2dCamera), typeof (LoadingGameRoot)),
		};

		// The game scene under its root: the objects the code finds by tag or name, and the scene's own
		// behaviours that nothing adds (most register themselves in ServiceLocator).
		static readonly Part[] Game = {
			new Part ("Main Camera", "MainCamera", typeof (Camera), typeof (tk2dCamera)),
			new Part ("RootView", "RootView", typeof (RootView)),
			new Part ("ZombieRoot", "ZombieRoot"),
			new Part ("DiamondIcon", "DiamondIcon"),
			new Part ("smallSurvivorBtn", null),
			new Part ("PoolBin", "PoolBin"),
			new Part ("SampleTimer", null, typeof (SampleTimer)),
			new Part ("GameStory", null, typeof (GameStory)),
			new Part ("TutorialController", null, typeof (TutorialController)),
			new Part ("LevelUpStateInfo", null, typeof (LevelUpStateInfo)),
			new Part ("UICoffeeTimeEffect", null, typeof (UICoffeeTimeEffect)),
			new Part ("SpecialParalaxBehaviour", null, typeof (SpecialParalaxBehaviour)),
			new Part ("SpecialParalaxBehaviour", null, typeof (ParalaxScrollImage)),
			new Part ("ParalaxScrollManager", null, typeof (ParalaxScrollManager)),
		};

		// The views the game scene holds (popups, HUD, buttons), one blank object each, named by its type:
		// every view GameContext maps to a mediator except those the code instantiates (rooms from the pool,
		// list items and zombies from prefabs, items filled in as another view's field).
		static readonly Type[] Views = {
			typeof (RoomHUDView), typeof (PlayerInfoView), typeof (LevelUpView), typeof (UIUpgradeView),
			typeof (PlayerInfoPopupView), typeof (ProgressSyncPopupView), typeof (ProgressSyncSuccessPopupView),
			typeof (ProgressSyncConfirmPopupView), typeof (OpenBlueBoxView), typeof (ToolBoxPopupView),
			typeof (BluePrintUnavailablePopupView), typeof (UIButtonLuckyWheelView), typeof (LuckyWheelOverviewView),
			typeof (LuckySpinStartView), typeof (LuckySpinEndView), typeof (TripleRewardPopupView),
			typeof (SurvivorInfoPopupView), typeof (CommingBackPopupView), typeof (NoInternetPopupView),
			typeof (MovingOnPreperationPopupView), typeof (MovingOnReadyPopupView), typeof (MovingOnFinishedPopupView),
			typeof (FogAwayFinishPopupView), typeof (FogAwayStartPopupView), typeof (CoffeeTimeStartPopupView),
			typeof (CoffeeTimeFinishPopupView), typeof (PaydayPopupStartView), typeof (PaydayPopupFinishView),
			typeof (RateUsPopupView), typeof (SpendSurvivorConfirmView), typeof (FacebookLoginPopupView),
			typeof (VariableShopOfferButtonView), typeof (SaleOffPopUpView), typeof (VariableShopOfferRewardView),
			typeof (BattleStartedPopupView), typeof (BattleReadyPopupView), typeof (BattleResultPopupView),
			typeof (BattleRewardPopupView), typeof (BattleBonusGiftPopupView), typeof (BattleBonusGiftResultView),
			typeof (FinishAllBattlePopupView), typeof (ChestInfoView), typeof (OpenChestPopupView),
			typeof (DailyRewardPopupView), typeof (CloseButtonView), typeof (GoView), typeof (BattleButtonView),
			typeof (InventoryView), typeof (InventoryItemView), typeof (WeaponAndAbilityInfoPopupView),
			typeof (UpgradeItemPopupView), typeof (ConfirmationPopupView), typeof (InventoryFadeBackGroundView),
			typeof (InventoryPantryView), typeof (RoomInforView), typeof (UIMovingOnHelperView),
			typeof (UIHUDBottomButtonView), typeof (RestartMovingOnElementView), typeof (UIShopView),
			typeof (UIIngameNotificationView), typeof (CoffeeTimeView), typeof (FogAwayView), typeof (AddFriendView),
			typeof (FacebookFriendListView), typeof (FriendAvaItemView), typeof (UIFacebookCountDownView),
			typeof (UIFacebookExtendTimePopupView), typeof (UIPopupPanelView), typeof (OpenBlueBoxPopupView),
			typeof (TotalbluePrintPopupView), typeof (SeasonRankPopupRewardView), typeof (SeasonUpRankRewardPopupView),
			typeof (BattleModePopupView), typeof (RankingTiersPopupView), typeof (SeasonBattlePopupView),
			typeof (SeasonRulePopupView), typeof (PlayerNameRequestView),
		};

		// The popups, which sit inactive in the scene until PopupController opens them: the views whose
		// mediator is an IPopupView.
		static readonly HashSet<Type> Popups = new HashSet<Type> (typeof (IPopupView).Assembly.GetTypes ()
			.Where (t => typeof (IPopupView).IsAssignableFrom (t) && typeof (strange.extensions.mediation.impl.Mediator).IsAssignableFrom (t))
			.SelectMany (t => t.GetProperties ().Select (p => p.PropertyType))
			.Where (t => typeof (strange.extensions.mediation.impl.View).IsAssignableFrom (t)));

		// What the views get from their children beyond their own fields (paths under the game root).
		static readonly Part[] Details = {
			new Part ("LuckyWheelOverviewView/btnGetOneLucky/IconMove", null, typeof (tk2dSprite)),
			new Part ("LuckyWheelOverviewView/btnUseSpin", null, typeof (tk2dSprite)),
			new Part ("UIShopView/gasCollection/Content", null),
			new Part ("UIShopView/diamondCollection/Content", null),
			new Part ("UIShopView/survivorCollection/Content", null),
			new Part ("UIShopView/btnSync", null, typeof (tk2dSprite)),
			new Part ("UIShopView/btnGameCenter/label", null, typeof (TMPro.TextMeshPro)),
			new Part ("UIShopView/toggleGroupButton", null, typeof (ShopViewToggleGroup)),
			new Part ("RoomInforView/itemTemplate", null, typeof (RoomAchievementItemView)),
			new Part ("UIPopupPanelView/iapContent/Content", null),
			new Part ("RankingTiersPopupView/toggleGroupButton", null, typeof (RankingViewToggleGroup)),
			new Part ("BattleReadyPopupView/zombieListContent", null, typeof (tk2dSlicedSprite)),
			new Part ("BattleReadyPopupView/zombieAvaTemplate", null, typeof (ZombieAvaItemElementView)),
			new Part ("DailyRewardPopupView/btnClose", null, typeof (UICloseCurrentPopup)),
			new Part ("PlayerNameRequestView/note", null, typeof (tk2dTextMesh)),
			new Part ("UIShopView/btnGameCenter", null, typeof (tk2dSprite)),
			new Part ("UIShopView/btnMusic", null, typeof (tk2dSprite)),
			new Part ("UIShopView/btnSoundFX", null, typeof (tk2dSprite)),
			new Part ("UIShopView/btnNotification", null, typeof (tk2dSprite)),
			new Part ("UIShopView/gasQuickBuy", null),
			new Part ("UIShopView/survivorQuickBuy", null),
			new Part ("UIShopView/chestShop", null),
			new Part ("UIShopView/chestShop/Common chest", null, typeof (UIItemElementView)),
			new Part ("UIShopView/chestShop/Rare chest", null, typeof (UIItemElementView)),
			new Part ("UIShopView/chestShop/Legendary chest", null, typeof (UIItemElementView)),
			new Part ("UIHUDBottomButtonView/btnShop", null, typeof (tk2dUIItem), typeof (UIOpenPopup)),
			new Part ("UIHUDBottomButtonView/btnPayday", null, typeof (tk2dUIItem), typeof (UIOpenPopup)),
			new Part ("PlayerInfoView/btnDiamond", null, typeof (OpenDiamondShop)),
			new Part ("VariableShopOfferRewardView/fadeScreen", null, typeof (tk2dSlicedSprite)),
			new Part ("UIShopView/chestShop/Common chest/btnInfo", null, typeof (BoxCollider)),
			new Part ("UIShopView/chestShop/Rare chest/btnInfo", null, typeof (BoxCollider)),
			new Part ("UIShopView/chestShop/Legendary chest/btnInfo", null, typeof (BoxCollider)),
			new Part ("UIShopView/chestShop/Common chest/freeChestCoolDown", null),
			new Part ("ChestInfoView/legendaryCard", null),
			new Part ("RankingTiersPopupView/cellRankingElement", null, typeof (UIRankItemElementView)),
			new Part ("RankingTiersPopupView/cellRankingTierElement", null, typeof (UIRankTierItemElementView)),
			new Part ("BattleModePopupView/note", null, typeof (tk2dTextMesh)),
			new Part ("SeasonBattlePopupView/note", null, typeof (tk2dTextMesh)),
			new Part ("SeasonBattlePopupView/waveElementPrefab", null, typeof (WaveElementView)),
			new Part ("SeasonBattlePopupView/waveElementPrefab/effectChest", null, typeof (ParticleSystem)),
			new Part ("OpenChestPopupView/chestRewardItemView/Diamond", null),
			new Part ("OpenChestPopupView/chestRewardItemView/Diamond/content", null),
		};

		// Scene objects that sit under a holder of their own: the object's path, and its holder's.
		static readonly (string Path, string Holder)[] Holders = {
			("UIShopView/btnGasQuickBuy", "UIShopView/gasQuickBuy"),
			("UIShopView/btnSurvivalQuickBuy", "UIShopView/survivorQuickBuy"),
			("OpenChestPopupView/chestRewardItemView", "OpenChestPopupView/card_master"),
			("VariableShopOfferRewardView/chestRewardItemView", "VariableShopOfferRewardView/cardAnim"),
			("UIShopView/chestShop/Common chest/lbFreeChestCoolDown", "UIShopView/chestShop/Common chest/freeChestCoolDown"),
			("ChestInfoView/lbLegendaryCard", "ChestInfoView/legendaryCard"),
		};

		// Values the scene file gives the serialized members of scene objects: the path, the component,
		// the member (a dotted path into a serialized class), the value. A path stands for the scene object
		// there, and a list's path for the children of the object there. The town's house layer scrolls
		// its three tiles (20 apart) to the right, so the next house passes x = 11.5 before its tile is
		// swapped back.
		static readonly (string Path, Type Component, string Member, object Value)[] Values = {
			("UIHUDBottomButtonView/btnShop", typeof (UIOpenPopup), "gamePopup", GamePopup.Shop),
			("UIHUDBottomButtonView/btnPayday", typeof (UIOpenPopup), "gamePopup", GamePopup.PaydayStart),
			("UIShopView", typeof (UIShopView), "chestShop.chestCollectionView", "UIShopView/chestShop"),
			("ChestInfoView", typeof (ChestInfoView), "btnCommonInfo", "UIShopView/chestShop/Common chest/btnInfo"),
			("ChestInfoView", typeof (ChestInfoView), "btnRareInfo", "UIShopView/chestShop/Rare chest/btnInfo"),
			("ChestInfoView", typeof (ChestInfoView), "btnLegendaryInfo", "UIShopView/chestShop/Legendary chest/btnInfo"),
			("SpecialParalaxBehaviour", typeof (ParalaxScrollImage), "direction", ParalaxScrollImage.ScrollDirection.Backward),
			("SpecialParalaxBehaviour", typeof (ParalaxScrollImage), "scrollSpeed", 5f),
			("SpecialParalaxBehaviour", typeof (ParalaxScrollImage), "tillingStep", 20f),
			("SpecialParalaxBehaviour", typeof (ParalaxScrollImage), "swapOffset", 20f),
			("SpecialParalaxBehaviour/partOne", typeof (Transform), "localPosition", new Vector3 (-20f, 0f, 0f)),
			("SpecialParalaxBehaviour/partThree", typeof (Transform), "localPosition", new Vector3 (20f, 0f, 0f)),
			// A chest's diamonds count up where the reward content sits under "Diamond" (ChestRewardItemView.ShowContent).
			("OpenChestPopupView/card_master/chestRewardItemView", typeof (ChestRewardItemView), "diamond.content", "OpenChestPopupView/card_master/chestRewardItemView/Diamond/content"),
		};

		// Lists a scene object or a prefab holds: the path of the object (under the game root, or a
		// prefab's), its component and array or List field (a field of a field after a dot), and the count
		// of blank elements (children carrying the types) it holds; 0 stands for the prefab's {blueprint} count.
		static readonly (string Path, Type Component, string Field, int Count, Type[] Types)[] Lists = {
			("UIShopView/toggleGroupButton", typeof (tk2dUIToggleButtonGroup), "toggleBtns", 6, new[] { typeof (tk2dUIItem), typeof (tk2dUIToggleButton) }),
			("BluePrint/BluePrint{blueprint}", typeof (BluePrintPartView), "slotCollection", 0, new[] { typeof (tk2dSprite) }),
			(ResourceConfig.SmallBluePrintPrefix + "{blueprint}", typeof (BluePrintPartView), "slotCollection", 0, new[] { typeof (tk2dSprite) }),
			("ToolBoxPopupView/congratsObject/partThree", typeof (BluePrintPartView), "slotCollection", 3, new[] { typeof (tk2dSprite) }),
			("ToolBoxPopupView/congratsObject/partFour", typeof (BluePrintPartView), "slotCollection", 4, new[] { typeof (tk2dSprite) }),
			("ToolBoxPopupView/congratsObject/partSix", typeof (BluePrintPartView), "slotCollection", 6, new[] { typeof (tk2dSprite) }),
			("ToolBoxPopupView/congratsObject/partEight", typeof (BluePrintPartView), "slotCollection", 8, new[] { typeof (tk2dSprite) }),
			("SeasonBattlePopupView/waveElementPrefab", typeof (WaveElementView), "starObj.stars", 3, new[] { typeof (tk2dSprite) }),
			("SeasonBattlePopupView/waveElementPrefab", typeof (WaveElementView), "starObj.anims", 3, new Type[0]),
		};

		// The room prefab the pool copies: RoomView with its layout, and what RoomView gets from its
		// children (paths under the room, named by the fields the blank builder filled).
		static readonly Part[] Room = {
			new Part ("Room", null, typeof (RoomView), typeof (tk2dUILayout)),
			new Part ("btnBluePrint", null, typeof (tk2dSprite)),
			new Part ("mana", null, typeof (ParticleSystem)),
			new Part ("survivorAnimation", null, typeof (Animation)),
		};

		// What the code loads with Resources.Load<GameObject>, and the component types it then gets from
		// the copy. {room} stands for each room's ID in the data, {blueprint} for each blueprint count.
		static readonly Part[] Prefabs = {
			new Part (ResourceConfig.WalkerPrefab, null, typeof (Walker)),
			new Part (ResourceConfig.ZombieFast, null, typeof (Walker)),
			new Part (ResourceConfig.ZombieSlow, null, typeof (Walker)),
			new Part (ResourceConfig.ZombieVerySlow, null, typeof (Walker)),
			new Part (ResourceConfig.ZombieFly, null, typeof (FlyPig)),
			new Part (ResourceConfig.ZombieTutorial, null, typeof (TutorialWalker)),
			new Part (ResourceConfig.GasEffect, null, typeof (GasEffect)),
			new Part (ResourceConfig.DailyRewardItem, null, typeof (DailyRewardItemView)),
			new Part (ResourceConfig.ItemRoomAchievementTemplate, null, typeof (RoomAchievementItemView)),
			new Part (ResourceConfig.ItemUpgradeTemplate, null, typeof (UIItemElementView)),
			new Part (ResourceConfig.IAPTemplate, null, typeof (IAPItem)),
			new Part ("BluePrint/BluePrint{blueprint}", null, typeof (BluePrintPartView)),
			new Part (ResourceConfig.SmallBluePrintPrefix + "{blueprint}", null, typeof (BluePrintPartView)),
			new Part ("Prefabs/RoomFX/ZF_EffectFloor{room}", null),
			new Part (ResourceConfig.FXZombieTap, null),
			new Part (ResourceConfig.FXRoomBuilding, null),
			new Part (ResourceConfig.FXBluePrintDoubleProfit, null, typeof (FXBluePrintDoubleProfit)),
			new Part (ResourceConfig.FXBluePrintFull, null),
			new Part (ResourceConfig.FXBluePrintSlotThree, null),
			new Part (ResourceConfig.FXBluePrintSlotFour, null),
			new Part (ResourceConfig.FXBluePrintSlotSix, null),
			new Part (ResourceConfig.FXBluePrintSlotEight, null),
			new Part (ResourceConfig.FXBluePrintSlotThree + "_Duplicated", null),
			new Part (ResourceConfig.FXBluePrintSlotFour + "_Duplicated", null),
			new Part (ResourceConfig.FXBluePrintSlotSix + "_Duplicated", null),
			new Part (ResourceConfig.FXBluePrintSlotEight + "_Duplicated", null),
			new Part (ResourceConfig.FXLuckySpin3Diamonds, null),
			new Part (ResourceConfig.FXLuckySpin10Diamonds, null),
			new Part (ResourceConfig.FXLuckySpinBigTime, null),
			new Part (ResourceConfig.FXLuckySpinSmallTime, null),
			new Part (ResourceConfig.FXLuckySpinExtraSpin, null),
			new Part (ResourceConfig.FXLuckySpinLevelUpDiscount, null),
			new Part (ResourceConfig.FXLuckySpinToolbox, null),
			new Part (ResourceConfig.FXLuckySpinYoloBoost, null),
			new Part (TutorialResourceConfig.FXCircleButtonBlink, null),
			new Part (TutorialResourceConfig.FXWeaponSlotButtonBlink, null),
			new Part (TutorialResourceConfig.FXInvetoryWeaponButtonBlink, null),
			new Part (TutorialResourceConfig.FXUseItemButtonBlink, null),
			new Part (TutorialResourceConfig.FXInventoryBackButtonBlink, null),
			new Part (TutorialResourceConfig.FXSpinAfterBattle, null),
			new Part (TutorialResourceConfig.FXBattleBonusRewardButton, null),
		};

		// The battle's prefabs, each its root and the children the battle code finds by tag or gets from
		// it; the result popups wait inactive until the battle's end shows them. {weapon} stands for
		// each weapon in the data, {zombie} for each zombie's code name.
		static readonly Part[][] Battle = {
			new[] {
				new Part (BattlePrefabName.BATTLE_CONTEXT, null, typeof (BattleContextView)),
				new Part ("BattleCamera", BattleConstant.BATTLE_CAMERA_TAG, typeof (Camera), typeof (Animation)),
				new Part ("FortressGroundGate", BattleObjectTagName.FortressGroundGrate),
				new Part ("FortressRivivalGate", BattleObjectTagName.FortressRivivalGate),
				new Part ("BattleRoot", BattleConstant.BATTLE_ROOT_TAG),
				new Part ("GameObjectManager", null, typeof (GameObjectManager)),
			},
			new[] {
				new Part (BattlePrefabName.BATTLE_CAMERA_HUD, null),
				new Part ("HUDBattleRoomView", null, typeof (HUDBattleRoomView)),
				new Part ("HUDActiveAbilityView", null, typeof (HUDActiveAbilityView)),
				new Part ("BattleWinPopup", null, typeof (BattleWinPopup)),
				new Part ("BattleWinPopup/luckySpinGroup", null),
				new Part ("BattleLosePopup", null, typeof (BattleLosePopup)),
			},
			new[] { new Part (BattlePrefabName.ACTIVE_SKILL_UI, null, typeof (ActiveAbilityUIHUD)) },
			new[] { new Part (BattlePrefabName.WEAPON_PREFABS_FOLDER + "{weapon}" + BattlePrefabName.WEAPON_POST_FIX, null, typeof (BaseWeaponEntity), typeof (BattleRoomView)) },
			new[] { new Part (BattlePrefabName.PROJECTILE_FOLDER + "{weapon}", null, typeof (StraightProjectile)) },
			new[] { new Part (BattlePrefabName.ZOMBIE_PREFABS_FOLDER + "{zombie}", null, typeof (BaseZombieEntity), typeof (MeshRenderer)) },
			new[] { new Part (BaseZombieEntity.HUD_TEXT, null, typeof (HUDTextFX)) },
			new[] { new Part (BattlePrefabName.ACID_FLASH, null) },
			new[] { new Part (BattlePrefabName.CHOPPER_HIT, null) },
		};

		/// <summary>Builds the loading scene, runs a frame, then loads the game scene in its place.</summary>
		public static void Build ()
		{
			BuildLoading ();
			EngineLoop.RunFrame ();
			BuildGame ();
		}

		/// <summary>The loading scene's objects, awake.</summary>
		public static void BuildLoading ()
		{
			foreach (Part part in Loading) {
				Add (null, part).SetActive (true);
			}
		}

		/// <summary>
		/// Unloads the loading scene (as the engine does when the game scene loads), registers the prefabs,
		/// then builds the game scene: its objects awake first, the game root last, so the start sequence
		/// finds them (GameContext, as it launches, registers the views under the root, the inactive
		/// popups too). Returns the game root.
		/// </summary>
		public static GameObject BuildGame ()
		{
			foreach (GameObject loaded in Loading.Select (p => GameObject.Find (p.Path)).Where (go => go != null)) {
				UnityEngine.Object.DestroyImmediate (loaded);
			}
			int[] rooms = Resources.Load<VellaDor.Database.Google.RoomInfo> (typeof (VellaDor.Database.Google.RoomInfo).FullName).dataArray.Select (r => r.ID).ToArray ();
			int[] blueprints = JArray.Parse (Resources.Load<TextAsset> ("Data/RoomUnlockCondition").text)
				.Select (c => (int)c ["BlueprintNumber"]).Concat (new[] { 3 }).Distinct ().ToArray ();
			foreach (Part prefab in Prefabs) {
				foreach (string path in Expand (Expand (new[] { prefab.Path }, "{room}", rooms), "{blueprint}", blueprints)) {
					Blank.RegisterPrefab (path, prefab.Types);
				}
			}

			string[] weapons = Resources.Load<VellaDor.Database.Google.Weapon> (BattlePrefabName.WEAPON_CONFIG_DATA).dataArray.Select (w => w.Name.Trim ()).ToArray ();
			string[] zombies = Resources.Load<VellaDor.Database.Google.Zombie> (BattlePrefabName.ZOMBIE_CONFIG_DATA).dataArray
				.Select (z => ((ZombieCodeName)(z.Codename [0] - 'a')).ToString ()).Distinct ().ToArray ();
			foreach (Part[] prefab in Battle) {
				foreach (string path in Expand (Expand (new[] { prefab [0].Path }, "{weapon}", weapons), "{zombie}", zombies)) {
					Blank.RegisterPrefab (path, prefab [0].Types);
					GameObject asset = Resources.Load<GameObject> (path);
					foreach (Part part in prefab.Skip (1)) {
						Add (asset.transform, part).SetActive (!part.Path.EndsWith ("Popup"));
					}
				}
			}
			// The win popup's lucky-spin button sits in the holder that the popup hides and shows.
			Transform win = Resources.Load<GameObject> (BattlePrefabName.BATTLE_CAMERA_HUD).transform.Find ("BattleWinPopup");
			win.Find ("openLuckySpinBtn").SetParent (win.Find ("luckySpinGroup"), false);

			var root = new GameObject ("GameRoot");
			root.SetActive (false);
			foreach (Part part in Game.Concat (Views.Select (v => new Part (v.Name, null, v))).Concat (Details)) {
				Add (root.transform, part).SetActive (!part.Types.Any (Popups.Contains));
			}
			foreach (var list in Lists) {
				foreach (int count in list.Count > 0 ? new[] { list.Count } : blueprints.Where (n => n > 0)) {
					string path = list.Path.Replace ("{blueprint}", count.ToString ());
					GameObject at = Resources.Load<GameObject> (path) ?? root.transform.Find (path).gameObject;
					string[] names = list.Field.Split ('.');
					object holder = Owner (at.GetComponent (list.Component), names);
					FieldInfo field = holder.GetType ().GetField (names.Last (), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					Type element = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType.GetGenericArguments () [0];
					IList items = field.FieldType.IsArray ? Array.CreateInstance (element, count) : (IList)Activator.CreateInstance (field.FieldType);
					for (int i = 0; i < count; i++) {
						GameObject item = Add (at.transform, new Part (names [names.Length - 1] + i, null, list.Types));
						item.SetActive (true);
						object entry = element == typeof (GameObject) ? (object)item : item.GetComponent (element);
						if (field.FieldType.IsArray) {
							items [i] = entry;
						} else {
							items.Add (entry);
						}
					}
					field.SetValue (holder, items);
				}
			}
			foreach (var holder in Holders) {
				root.transform.Find (holder.Path).SetParent (root.transform.Find (holder.Holder), false);
			}
			foreach (var value in Values) {
				string[] fields = value.Member.Split ('.');
				object target = Owner (root.transform.Find (value.Path).GetComponent (value.Component), fields);
				FieldInfo field = target.GetType ().GetField (fields.Last ());
				if (field == null) {
					target.GetType ().GetProperty (fields.Last ()).SetValue (target, value.Value);
				} else if (field.GetValue (target) is System.Collections.IList list) {
					foreach (Transform child in root.transform.Find ((string)value.Value)) {
						list.Add (child.GetComponent (field.FieldType.GetGenericArguments () [0]));
					}
				} else if (field.FieldType == typeof (GameObject)) {
					field.SetValue (target, root.transform.Find ((string)value.Value).gameObject);
				} else {
					field.SetValue (target, value.Value);
				}
			}
			// The shop's tab group stays awake outside the closed shop: it joins ServiceLocator in its
			// Awake, and the tutorial fetches it from there as the game starts.
			root.transform.Find ("UIShopView/toggleGroupButton").SetParent (root.transform, false);
			// The chest popup sits hidden until its view shows it (OpenChestPopupView.Appear).
			root.transform.Find ("OpenChestPopupView").gameObject.SetActive (false);
			GameObject pool = Add (root.transform, new Part ("RoomPool", null, typeof (RoomPoolManager)));
			pool.SetActive (true);
			// A daily reward cell's countdown label sits in a holder that the cell shows and hides.
			GameObject cell = Resources.Load<GameObject> (ResourceConfig.DailyRewardItem);
			Add (cell.transform, new Part ("timeRemain", null)).SetActive (true);
			cell.transform.Find ("lbTimeRemain").SetParent (cell.transform.Find ("timeRemain"), false);
			Blank.RegisterPrefab (Room [0].Path, Room [0].Types);
			GameObject template = Resources.Load<GameObject> (Room [0].Path);
			foreach (Part part in Room.Skip (1)) {
				Add (template.transform, part).SetActive (true);
			}
			// The build button belongs to the build-floor state (RoomView.SetState), so a built room hides it.
			template.transform.Find ("btnBuildFloor").SetParent (template.transform.Find ("buildFloorState"), false);
			pool.GetComponent<RoomPoolManager> ().roomTemplate = template;
			pool.GetComponent<RoomPoolManager> ().roomQuantity = rooms.Length;
			root.SetActive (true);
			root.AddComponent<GameRoot> ();
			return root;
		}

		/// <summary>The object that holds the last field of a dotted path (a field of a field after a dot), from target.</summary>
		static object Owner (object target, string[] names)
		{
			foreach (string name in names.Take (names.Length - 1)) {
				target = target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue (target);
			}
			return target;
		}

		static IEnumerable<string> Expand<T> (IEnumerable<string> paths, string key, T[] values)
		{
			return paths.SelectMany (p => p.Contains (key) ? values.Select (v => p.Replace (key, v.ToString ())) : new[] { p });
		}

		/// <summary>
		/// The object at the part's path under parent, its components added and filled blank. One that
		/// is made is inactive; the caller activates it.
		/// </summary>
		static GameObject Add (Transform parent, Part part)
		{
			Transform found = parent == null ? null : parent.Find (part.Path);
			GameObject go = found != null ? found.gameObject : new GameObject (part.Path.Substring (part.Path.LastIndexOf ('/') + 1));
			if (found == null) {
				go.SetActive (false);
				int cut = part.Path.LastIndexOf ('/');
				if (parent != null) {
					go.transform.SetParent (cut < 0 ? parent : parent.Find (part.Path.Substring (0, cut)), false);
				}
			}
			if (part.Tag != null) {
				go.tag = part.Tag;
			}
			foreach (Component c in part.Types.Select (t => go.AddComponent (t)).ToList ()) {
				Blank.Fill (c);
			}
			return go;
		}
	}
}
