namespace VellaDor.Database.Google {
	/// <summary>
	/// The kinds of battle bonus gift in the BattleBonusGifts sheet. No code reads a kind, and no
	/// such sheet ships, so none is named yet.
	/// </summary>
	public enum BattleBonusRewardType {
	}
}
