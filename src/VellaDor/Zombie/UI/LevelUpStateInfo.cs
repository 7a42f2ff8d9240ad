using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The banner of the level-up view that announces an all-room achievement, such as "All rooms
	/// level 25: x2 profit".
	/// </summary>
	public class LevelUpStateInfo : MonoBehaviour
	{
		public GameObject achievementPanel;

		public tk2dTextMesh lbAchievement;

		void Awake ()
		{
			ServiceLocator.Set<LevelUpStateInfo> (this);
		}

		public void ShowAchievement (IRoomLeveUpAchievement achievement, int level)
		{
			lbAchievement.text = string.Format (I2.Loc.ScriptLocalization.Get ("TID_LEVELUP_10"), level) + achievement.Message;
			achievementPanel.SetActive (true);
		}
	}
}
