namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Where a sale-offer pack view is shown: in the preview of slot 1 or slot 2, or in the detail
	/// panel.
	/// </summary>
	public enum PackViewType
	{
		PreviewSlot1Pack,
		PreviewSlot2Pack,
		DetailPack
	}
}
