/*
 * Byte enum naming thirty weapons, numbered implicitly by line order from AlarmClock at 0 to
 * YoloBomb at 29.
 */
namespace VellaDor.Zombie.Battle
{
	public enum WeaponName : byte
	{
        AlarmClock = 0,
        SeedsSpitter,
        ElectricGenerator,
        ExpiredCanned,
        ButcherKnife,
        NeedleRifle,
        FelixHammer,
        WaterHose,
        RadioWave,
        Crossbow,
        Dumbbells,
        Cocktail,
        Flamethrower,
        AcidRain,
        SniperRifl,
        Slingshot,
        ThrowingStars,
        NoisyCicada,
        LittleFlyingBomb,
        ZapGun,
        PitchingMachine,
        Grenade,
        GoldenGun,
        SandalwoodPistol,
        ThunderboltRod,
        MachineGun,
        IrrationalRailGun,
        GigaBuster,
        Rino,
        /// <summary>
        /// Values follow line order, so inserting or moving a member renumbers every member after
        /// it, and anything holding these as numbers would then read another weapon.
        /// </summary>
        YoloBomb,
        

	}
}
