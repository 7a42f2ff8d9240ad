/*
 * Extension predicates that sort TypeOfPack values into families, each family made of its Big,
 * Medium and Small members. Callers can branch on a pack's family instead of listing every size.
 * StarterPack has its own one-value check, and IsWeaponPack groups the common, rare and legendary
 * specific families.
 */
using VellaDor.Database.Google;

namespace Vellador.TypeOfPackExtension
{
    static class TypeOfPackMethods
    {
        public static bool IsBluePrintPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigBluePrintPack ||
            type == TypeOfPack.MediumBluePrintPack ||
            type == TypeOfPack.SmallBluePrintPack;
        }

        /// <summary>
        /// The Full blueprint values form a family of their own, separate from the three values
        /// IsBluePrintPack checks.
        /// </summary>
        public static bool IsFullBluePrintPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigBluePrintFull ||
            type == TypeOfPack.MediumBluePrintFull ||
            type == TypeOfPack.SmallBluePrintFull;
        }

        public static bool IsLegendaryChestPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigLegendaryChest ||
            type == TypeOfPack.MediumLegendaryChest ||
            type == TypeOfPack.SmallLegendaryChest;
        }

        public static bool IsRareChestPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigRareChest ||
            type == TypeOfPack.MediumRareChest ||
            type == TypeOfPack.SmallRareChest;
        }

        public static bool IsDiamondPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigDiamondPack ||
            type == TypeOfPack.MediumDiamondPack ||
            type == TypeOfPack.SmallDiamondPack;
        }

        /// <summary>
        /// This specific family and the two below are the ones IsWeaponPack combines.
        /// </summary>
        public static bool IsLegendarySpecificPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigLegendarySpecific ||
            type == TypeOfPack.MediumLegendarySpecific ||
            type == TypeOfPack.SmallLegendarySpecific;
        }

        public static bool IsRareSpecificPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigRareSpecific ||
            type == TypeOfPack.MediumRareSpecific ||
            type == TypeOfPack.SmallRareSpecific;
        }

        public static bool IsCommonSpecificPack(this TypeOfPack type)
        {
            return type == TypeOfPack.BigCommonSpecific ||
            type == TypeOfPack.MediumCommonSpecific ||
            type == TypeOfPack.SmallCommonSpecific;
        }

        public static bool IsStartedPack(this TypeOfPack type)
        {
            return type == TypeOfPack.StarterPack;
        }

        /// <summary>
        /// True for any of the nine specific pack values from the common, rare and legendary
        /// families; chests, blueprints, diamonds and the starter pack give false.
        /// </summary>
        public static bool IsWeaponPack(this TypeOfPack type)
        {
            return IsCommonSpecificPack(type) || IsRareSpecificPack(type) || IsLegendarySpecificPack(type);
        }
    }
}
