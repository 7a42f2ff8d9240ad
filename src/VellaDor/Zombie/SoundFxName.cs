namespace VellaDor.Zombie
{
	/// <summary>
	/// Only AddFriend is numbered, so each member's value is its position; openchest is 72.
	/// </summary>
	public enum SoundFxName : byte
	{
        AddFriend = 0,
	    AmbianceWindTreesEtc,
	    ArmoryLoadingWeapon,
        BedroomSnoreBroom,
        BuildRoom,
        CarEngineRunning,
        CarpenterRoomSawHammer,
        CarStarting,
        CarStoppingHandBrake,
        CharacterBouncing,
        ClickOnButton,
        ClickOnCrossButton,
        ClinicCrowdRelieve,
        CollectGas,
        CommunicationCenterRadioNoise,
        FitnessRoomGymBackground,
        FogAwayHappyCrowd,
        GardenShovelBee,
        HittingZombie,
        KitchenKnifeCuttingFryingOil,
        LaboratoryBubblesLaser,
        LoungeBarPeopleToasting,
        Notifications,
        Openpopups,
        OpenToolBox,
        PantryBoxFriction,
        PowerGeneratorElectricArcGenerator,
        SalesManArriveNotification,
        ShowRewardOfWheelAverage,
        ShowRewardOfWheelLow,
        ShowRewardOfWheelVeryhigh,
        ShowRewardOfWheelVerylow,
        SniperRoomLoadingWeaponThreeShots,
        SpendDiamonds,
        SpendGas,
        SpendSurvivors,
        SpinWheelOfFortune,
        /// <summary>
        /// Tap1 to Tap5 hold consecutive values 37 to 41; inserting a member among them breaks that
        /// run.
        /// </summary>
        Tap1,
        Tap2,
        Tap3,
        Tap4,
        Tap5,
        UISlideIn,
        UISlideOut,
        WaterTreatmentWaterEngine,
        WorkshopHammerSawMill,
        WrongTap,
        ZombieAppear,
        ZombieDie,
        ZombieRumbling,
        /// <summary>
        /// Alphabetical order ends above. Append new members at the end so earlier values stay
        /// fixed.
        /// </summary>
        Armory,
        Bedroom,
        Carpenter,
        Clinic,
        CommunicationCenter,
        Fitness,
        Garden,
        Kitchen,
        Laboratory,
        LoungeBar,
        Pantry,
        PowerGenerator,
        WaterTreatment,
        Workshop,
        GameLevelUp,
        GameAchievement,
        GameStart,
        UpgradeRoom,
        BattleStart,
        battledefeat,
        battlevictory,
        BattleMusic,
        openchest

    }
}
