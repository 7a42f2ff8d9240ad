/*
 * On Start, subscribes the attached tk2dUIItem's click to call ShowAchievement on the
 * IGamePlaySocialService held by ServiceLocator; without a tk2dUIItem, nothing is hooked.
 */
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
    public class UISettingsShowAchievementButton : MonoBehaviour {

        tk2dUIItem btnShowAchievement;

        void Start () {
            btnShowAchievement = GetComponent<tk2dUIItem>();
            if (btnShowAchievement != null) {
                btnShowAchievement.OnClick += BtnShowAchievement_OnClick;
            }
        }

        void BtnShowAchievement_OnClick () {
            ServiceLocator.Get<IGamePlaySocialService>().ShowAchievement();
        }
    }
}
