/*
 * Event identifiers stored in a byte. Every member has an explicit number, running from 0 to 133
 * without gaps, so a member's value does not depend on where its line sits.
 */
namespace VellaDor.Zombie.Common
{
	/// <summary>
	/// A byte holds values up to 255, which leaves 122 free numbers after 133; an explicit value
	/// above 255 does not compile.
	/// </summary>
	public enum GameEvent : byte
	{
        /// <summary>
        /// C# accepts two members with the same explicit number without complaint, so a new member
        /// needs the next unused value, 134 here, or it silently becomes an alias of an existing
        /// one.
        /// </summary>
        AutoCollectProduction = 0,
		BuyAnItemSuccess = 1,
		MovingOnFinished = 2,
		MovingOnStart = 3,
		CloseButtonClick = 4,
		MovingOnUnlocked = 5,
		CollectPrice = 6,

		/// <summary>
		/// The blank line before 7 only separates groups visually, and the numbering carries on
		/// unbroken. Casting works both ways: (GameEvent)7 gives GameUpdate, and GameUpdate cast to
		/// byte gives 7. A byte with no member, such as 200, also casts without error and then
		/// matches no name.
		/// </summary>
		GameUpdate = 7,
		FogAwayCountDown = 8,
		ReadyToBuild = 9,
		RoomUILevelUpState = 10,
		RoomUINormalState = 11,
		RoomUIGatherState = 12,
		RoomUIAddFriendState = 13,
		NotEnoughGas = 14,
		UnlockRoomSuccess = 15,
		PlayerLevelUp = 16,
		UpdateSurvivor = 17,
		UpdateDiamond = 18,
		UpdateGas = 19,
		UpdateLuckySpin = 20,
		InGamePopupOpen = 21,
		InGamePopupClose = 22,
		GatherSurvivor = 23,
		GatherSurvivorFinished = 24,
		MovingOnDiscard = 25,
		LoadDataSuccess = 26,
		ShowIngameNotification = 27,
		VideoAdsFinished = 28,
		VideoAdsStarted = 29,
		VideoAdsSkipped = 30,
		ViewVideoFogAwayFinished = 31,
		ViewVideoCoffeeTimeFinished = 32,
		ViewVideoMovingOnFinished = 33,
		CoffeeTimeActivated = 34,
		CoffeeTimeFinished = 35,
		KilledZombie = 36,
		UpdateToolbox = 37,
		FacebookDeactivated = 38,
		FacebookExtendTimeStarted = 39,
		FacebookExtendTimeFinished = 40,
		FirstTimeAddFriendSuccess = 41,
		ChangeGameState = 42,
		GetLuckySpinFinished = 43,
		GameResume = 44,
		FirstUnlocked9thRoom = 45,
		DisableUnlockRoom = 46,
		EnableUnlockRoom = 47,
		UseLuckySpin = 48,
		AddFriendFinished = 49,
		CloseFriend = 50,
		CloseLuckyOverView = 51,
		BuySpecialBox = 52,
		TripleRewardsView = 53,
		TripleRewardsFinished = 54,
		LuckyWheelStartSpinning = 55,
		CoffeTimeReady = 56,
		OpenBluePrintBox = 57,
		RewardItem = 58,
		IAPService = 59,
		GetSuperCoffeeTime = 60,
		GetOneToolBox = 61,
		YoloBoost = 62,
		KilledFlyingZombie = 63,
		BuyOneToolBoxByGas = 64,
		PermamentProfitBonus = 65,
		NewLoginToGameService = 66,
		LoginToGameService = 67,
		SpendSurvivorConfirm = 68,
		ShowRevenueRate = 69,
		OnChangeRevenuerate = 70,
		SaleOff = 71,
		UnLockRoom9 = 72,
		FirstTimeGetToolBox = 73,

		ShowWeaponAndAbilityInfoPopup = 74,
		ShowEquipWeaponAndAbilityConfirm = 75,
		ShowInventoryFadeBackGround = 76,
		DisApearInventoryPopup = 77,
		DisApearInventoryFadeBackGround = 78,
		OnOpenInventory = 79,
		UseWeaponAndAbility = 80,

		OnSwipe = 81,
		OnCardQuantityChange = 82,
        OnChangeRoomEquip = 83,

        OnGetFreeChest = 84,
        OnOpenChest = 85,
        OnDontEnoughDiamond = 86,
        OpenBattleBonusGift = 87,
        OpenChestFinished = 88,
        OnUnlockWeaponOrAbiltiy = 89,
        OnClickOnLockItem = 90,
        OnUpgradeItem = 91,
        OnUpgradeItemFinish = 92,
        OnBattleRewardFinish = 93,
        FirstTimeBattle = 94,
        OnBattleButtonClick = 95,
        OnStartBattleButtonClick = 96,
        FirstWinBattle = 97,
        FirstTimeOpenChestFromBattle = 98,
        OnEquipAbility = 99,
        OnEquipWeapon = 100,
        OnFirstTimeOpenChestShopFinish = 101,
        OnActiveAbilityActive = 102,
        DoSpinAfterBattle = 103,
        BattleUnlocked = 104,
        OnShowActiveAbilities = 105,
        RemoveWeaponOrAbility=106,
        OnQuitBattleButtonClick = 107,
        OnGetBattleBonusGift = 108,
        OnGotBattleBonusGift = 109,
        OnFetchedAd = 110,
        OpenShopChestTutorial = 111,
        OnRemoveAbility = 112,
        YoloBoostByDiamond = 113,
        LuckyWheelAfterBattleByDiamond = 114,
        LuckyWheelDiamond = 115,
        CoffeeTimeActivatedByDiamond = 116,
        SwapBattleAndNormal = 117,

        GetNewOffer = 118,
        OnBuyVariableShopDiamondItemsSuccess = 119,
        OnNewSeason = 120,
        OnEndSeason = 121,

        LoadLeaderboardSuccess = 122,
        LoadingSuccess = 123,
        ShowDiamondRewarding = 124,
        StopScroll = 125,
        StartScroll = 126,

        LoadAllLeaderboardSuccess = 127,
        PushAllLeaderboardSuccess = 128,
        LoadAllLeaderboardRewardSuccess = 129,
        PushAllLeaderboardSuccessful = 130,
        /// <summary>
        /// The members from 132 on describe a payload in their comments, but the enum itself
        /// carries no data on any member, so whatever sends the event must supply that value.
        /// </summary>
        NoCallBack = 131,
        /// <summary>
        /// Fog away ended; the data is the gas earned while it ran.
        /// </summary>
        FogAwayFinished = 132,
        /// <summary>
        /// A payday was paid; the data is the gas it added to the rooms.
        /// </summary>
        PaydayFinished = 133,
	}
}
