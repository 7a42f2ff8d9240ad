/*
 * Static lookup tables that turn rarities, pack types and item counts into display text and sprite
 * names. Two equality comparers fold many pack types onto a few keys, so one entry per category
 * serves every pack type in that category. priveOfIAPPack is the only mutable table; it is filled
 * with store prices after IAP initialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VellaDor.Database.Google;
using Vellador.TypeOfPackExtension;

namespace VellaDor.Zombie.UI
{
public static class VariableShopStringValue
{
	
	public static readonly Dictionary<RarityType, string> weaponText = new Dictionary<RarityType, string>
	{
		{RarityType.COMMON, "Common weapon"},
		{RarityType.RARE, "Rare weapon"},
		{RarityType.LEGENDARY, "Legendary weapon"}
	};

	//=================================BoxSprite=====================

	public class PackBoxTypeComparer : IEqualityComparer<TypeOfPack>
	{
		/// <summary>
		/// Two types are equal when they fall into the same category under GetHashCode.
		/// </summary>
		public bool Equals(TypeOfPack x, TypeOfPack y)
		{
			return GetHashCode(x) == GetHashCode(y);
		}

		/// <summary>
		/// Maps a type to its category's representative. The checks run in order, so a type that
		/// passes IsFullBluePrintPack never reaches IsBluePrintPack, and a type matching none of
		/// the checks falls into the StarterPack bucket.
		/// </summary>
		public int GetHashCode(TypeOfPack obj)
		{
			if (obj.IsFullBluePrintPack())
			{
				return TypeOfPack.BigBluePrintFull.GetHashCode();
			}
			if (obj.IsBluePrintPack())
			{
				return TypeOfPack.BigBluePrintPack.GetHashCode();
			}
			if (obj.IsCommonSpecificPack())
			{
				return TypeOfPack.BigCommonSpecific.GetHashCode();
			}

			if (obj.IsDiamondPack())
			{
				return TypeOfPack.BigDiamondPack.GetHashCode();
			}

			if (obj.IsLegendaryChestPack())
			{
				return TypeOfPack.BigLegendaryChest.GetHashCode();
			}

			if (obj.IsLegendarySpecificPack())
			{
				return TypeOfPack.BigLegendarySpecific.GetHashCode();
			}

			if (obj.IsRareChestPack())
			{
				return TypeOfPack.BigRareChest.GetHashCode();
			}

			if (obj.IsRareSpecificPack())
			{
				return TypeOfPack.BigRareSpecific.GetHashCode();
			}
			return TypeOfPack.StarterPack.GetHashCode();
		}
	}

	/// <summary>
	/// Keyed by category representative; the {0} in the blueprint-room entry is a format
	/// placeholder a caller must fill.
	/// </summary>
	public static readonly Dictionary<TypeOfPack, string> smallPackBoxSprite = new Dictionary<TypeOfPack, string>(new PackBoxTypeComparer()){
		{TypeOfPack.BigBluePrintFull,"small_room_{0}"},
		{TypeOfPack.BigBluePrintPack,"small_blue_print"},
		{TypeOfPack.BigCommonSpecific,"small_common_box"},
		{TypeOfPack.BigDiamondPack,"small_diamond"},
		{TypeOfPack.BigLegendaryChest,"small_legendary_chest"},
		{TypeOfPack.BigLegendarySpecific,"small_legend_box"},
		{TypeOfPack.BigRareChest,"small_rare_chest"},
		{TypeOfPack.BigRareSpecific,"small_rare_box"},
		{TypeOfPack.StarterPack,"small_started"}
	};

	public static readonly Dictionary<TypeOfPack, string> bigPackBoxSprite = new Dictionary<TypeOfPack, string>(new PackBoxTypeComparer()){
		{TypeOfPack.BigBluePrintFull,"big_room {0}"},
		{TypeOfPack.BigBluePrintPack,"big_blue_print"},
		{TypeOfPack.BigCommonSpecific,"big_common_box"},
		{TypeOfPack.BigDiamondPack,"big_diamond"},
		{TypeOfPack.BigLegendaryChest,"big_legendary_chest"},
		{TypeOfPack.BigLegendarySpecific,"big_legend_box"},
		{TypeOfPack.BigRareChest,"big_rare_chest"},
		{TypeOfPack.BigRareSpecific,"big_rare_box"},
		{TypeOfPack.StarterPack,"big_started"},
	};

	/// <summary>
	/// Exact-type keys with the default comparer; empty until store prices arrive.
	/// </summary>
	public static Dictionary<TypeOfPack, string> priveOfIAPPack = new Dictionary<TypeOfPack, string>();


	//===========================FRAME COMPARER======================================

	public class PackFrameTypeComparer : IEqualityComparer<TypeOfPack>
	{
		static List<TypeOfPack> steelList = new List<TypeOfPack>
		{
			TypeOfPack.BigCommonSpecific,
			TypeOfPack.MediumCommonSpecific,
			TypeOfPack.SmallCommonSpecific,
			TypeOfPack.BigRareSpecific,
			TypeOfPack.MediumRareSpecific,
			TypeOfPack.SmallRareSpecific,
			TypeOfPack.BigLegendarySpecific,
			TypeOfPack.MediumLegendarySpecific,
			TypeOfPack.SmallLegendarySpecific,
			TypeOfPack.SteelPack,
		};

		/// <summary>
		/// True when both types or neither are in steelList.
		/// </summary>
		public bool Equals(TypeOfPack x, TypeOfPack y)
		{
			return !(steelList.Contains (x) ^ steelList.Contains (y));
		}

		/// <summary>
		/// Steel-list types hash as SteelPack and all others as GoldPack, matching Equals.
		/// </summary>
		public int GetHashCode(TypeOfPack obj)
		{
			if (Equals (TypeOfPack.SteelPack, obj)) {
				return TypeOfPack.SteelPack.GetHashCode ();
			}
			return TypeOfPack.GoldPack.GetHashCode ();
		}
	}

	public static readonly Dictionary<RarityType, string> itemFrameSprite = new Dictionary<RarityType, string>
	{
		{RarityType.COMMON, "item_frame_common"},
		{RarityType.RARE, "item_frame_rare"},
		{RarityType.LEGENDARY, "item_frame_legendary"}
	};

	/// <summary>
	/// Every pack type looks up one of the two entries. For example, BigRareSpecific gives
	/// "big_frame_steel", and any type outside steelList gives "big_frame_gold".
	/// </summary>
	public static readonly Dictionary<TypeOfPack, string> bigFrameSprite = new Dictionary<TypeOfPack, string>(new PackFrameTypeComparer())
	{
		{TypeOfPack.SteelPack, "big_frame_steel"},
		{TypeOfPack.GoldPack, "big_frame_gold"},
	};

	public static readonly Dictionary<TypeOfPack, string> smallFrameSprite = new Dictionary<TypeOfPack, string>(new PackFrameTypeComparer())
	{
		{TypeOfPack.SteelPack, "small_frame_steel"},
		{TypeOfPack.GoldPack, "small_frame_gold"},
	};

	public static readonly Dictionary<TypeOfPack, string> clockFrameSrite = new Dictionary<TypeOfPack, string>(new PackFrameTypeComparer()){
		{TypeOfPack.SteelPack,"clock_steel"},
		{TypeOfPack.GoldPack,"clock_gold"}
	};
	//=========================TitleSprite=========================

	public static readonly Dictionary<int, string> diamondSprite = new Dictionary<int, string>()
	{
		{600, "600 title"},
		{800, "800 title"},
		{10000, "10000 title"}
	};

	/// <summary>
	/// Legendary chest titles exist only for counts 2, 3 and 5, and rare chest titles only for 3, 4
	/// and 5.
	/// </summary>
	public static readonly Dictionary<int, string> smallLegendaryChestSprite = new Dictionary<int, string>()
	{
		{2, "small2b"},
		{3, "small3b"},
		{5, "x5 small"},
	};

	public static readonly Dictionary<int, string> bigLegendaryChestSprite = new Dictionary<int, string>()
	{
		{2, "x2 big"},
		{3, "x3 big"},
		{5, "x5 big"},
	};

	public static readonly Dictionary<int, string> smallRareChestSprite = new Dictionary<int, string>()
	{
		{3, "small3"},
		{4, "small4"},
		{5, "small5"},
	};

	public static readonly Dictionary<int, string> bigRareChestSprite = new Dictionary<int, string>()
	{
		{3, "big3"},
		{4, "big4"},
		{5, "big5"},
	};

	/// <summary>
	/// Prefixes for building title sprite names.
	/// </summary>
	public static readonly string SMALL_TITLE_SPRITE = "small_title_";
	public static readonly string BIG_TITLE_SPRITE = "big_title_";
}
}
