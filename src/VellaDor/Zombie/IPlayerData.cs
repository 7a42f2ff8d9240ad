/*
 * Player data split into detail, bonus, vehicle, tap, other info, analytics, settings and tutorial
 * parts, with ToJson returning one string.
 */
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie
{
	public interface IPlayerData
	{
		PlayerDetail Detail { get; set; }
		GlobalBonus Bonus { get; set; }
		Vehicle Car { get; set; }
		TapBonus Tap { get; set; }
		PlayerOtherInformation OtherInfo { get; set; }
		ExtraInformationForAnalytic ExtraInfoForAnalytic { get; set; }
		PlayerSettingsConfig Settings { get; set; }
		TutorialProgression Tutorial { get; set; }
		string ToJson();
	}
}
