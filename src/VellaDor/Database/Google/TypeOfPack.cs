namespace VellaDor.Database.Google
{
	/// <summary>
	/// Kind of a sale-offer pack. Most kinds come in a Big, a Medium and a Small size, offered to
	/// big, medium and small spenders. SteelPack and GoldPack name the two frame styles.
	/// </summary>
	public enum TypeOfPack
	{
		StarterPack = 0,
		BigBluePrintPack,
		MediumBluePrintPack,
		SmallBluePrintPack,
		BigBluePrintFull,
		MediumBluePrintFull,
		SmallBluePrintFull,
		BigLegendaryChest,
		MediumLegendaryChest,
		SmallLegendaryChest,
		BigRareChest,
		MediumRareChest,
		SmallRareChest,
		BigDiamondPack,
		MediumDiamondPack,
		SmallDiamondPack,
		BigLegendarySpecific,
		MediumLegendarySpecific,
		SmallLegendarySpecific,
		BigRareSpecific,
		MediumRareSpecific,
		SmallRareSpecific,
		BigCommonSpecific,
		MediumCommonSpecific,
		SmallCommonSpecific,
		SteelPack,
		GoldPack
	}
}
