namespace VellaDor.Database.Google {
	/// <summary>
	/// The kinds of battle bonus gift in the BattleBonusGifts sheet.
	/// </summary>
	public enum BattleBonusRewardType {
		Gas,
		Toolbox
	}
}
