/*
 * Wraps the ranking tab toggle group and registers itself with ServiceLocator in Awake so other
 * code can switch or hide tabs.
 */
namespace VellaDor.Zombie.UI
{
    using UnityEngine;
    using VellaDor.Zombie.Common;
    using VellaDor.Utils;

    public class RankingViewToggleGroup : MonoBehaviour
    {
        private tk2dUIToggleButtonGroup toggleGroup;
        public tk2dUIToggleButtonGroup ToggleGroup { get { return toggleGroup; } }

        // Use this for initialization
        void Awake()
        {
            toggleGroup = GetComponent<tk2dUIToggleButtonGroup>();
            ServiceLocator.Set<RankingViewToggleGroup>(this);
        }

        void Start()
        {

        }

		public void ShowTab(RankingTabDefine tabName,bool show = true)
        {
            // An int-based enum's GetHashCode returns its value, so each RankingTabDefine value
            // must equal the index of its button in ToggleBtns.
            toggleGroup.ToggleBtns[tabName.GetHashCode()].gameObject.SetActive(show);
        }

        public GameObject GetTabObj(RankingTabDefine tabName)
        {
            return toggleGroup.ToggleBtns[tabName.GetHashCode()].gameObject;
        }

        public void ShowAllTabs(bool show = true)
        {
            for (int i = 0; i < toggleGroup.ToggleBtns.Length; i++)
            {
                toggleGroup.ToggleBtns[i].gameObject.SetActive(show);
            }

        }

        public void ActiveSeasonRankingView()
        {
            // Index 0 selects the season ranking tab and index 1 the tiers tab, going by the
            // button order in the group.
            toggleGroup.SelectedIndex = 0;
        }

        public void ActiveRankingTiersView()
        {
            toggleGroup.SelectedIndex = 1;
        }
    }
}
