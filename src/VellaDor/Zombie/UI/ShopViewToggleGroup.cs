/*
 * Wraps the shop tab toggle group, registered with ServiceLocator in Awake, and selects or hides
 * tabs by button index.
 */
namespace VellaDor.Zombie.UI
{
    using UnityEngine;
    using VellaDor.Zombie.Common;
    using VellaDor.Utils;

    public class ShopViewToggleGroup : MonoBehaviour
    {
        private tk2dUIToggleButtonGroup toggleGroup;
        public tk2dUIToggleButtonGroup ToggleGroup { get { return toggleGroup; } }

        // Use this for initialization
        void Awake()
        {
            toggleGroup = GetComponent<tk2dUIToggleButtonGroup>();
            ServiceLocator.Set<ShopViewToggleGroup>(this);
        }

        void Start()
        {

        }

        public void ShowTab(ShopTabDefine tabName,bool show = true)
        {
            // The ShopTabDefine value, through GetHashCode, is used as the index into ToggleBtns.
            toggleGroup.ToggleBtns[tabName.GetHashCode()].gameObject.SetActive(show);
        }

        public GameObject GetTabObj(ShopTabDefine tabName)
        {
            return toggleGroup.ToggleBtns[tabName.GetHashCode()].gameObject;
        }

        public void ShowAllTabs(bool show = true)
        {
            for (int i = 0; i < toggleGroup.ToggleBtns.Length; i++)
            {
				// Button 5 stays hidden when all tabs are shown until the chest shop tutorial step
				// is flagged, while hiding all tabs still hides it.
				if (i == 5 && !ServiceLocator.Get<IPlayerData>().Tutorial.IsShowChestShopStep && show == true)
                {
                    toggleGroup.ToggleBtns[i].gameObject.SetActive(false);
                }
                else
                {
                    toggleGroup.ToggleBtns[i].gameObject.SetActive(show);
                }
            }

        }

        public void ActiveDiamondShopView()
        {
            // The indexes are fixed: 0 diamond, 2 gas, 3 upgrade by diamond, 5 chest shop, so
            // reordering the buttons changes what these select.
            toggleGroup.SelectedIndex = 0;
        }

        public void ActiveUpgradeByDiamondView()
        {
            toggleGroup.SelectedIndex = 3;
        }

		public void ActiveChestShop()
		{
			toggleGroup.SelectedIndex = 5;
		}

        public void ActiveGasView()
        {
            toggleGroup.SelectedIndex = 2;
        }
    }
}
