/*
 * Turns a clicked tk2d item into a shortcut to the diamond tab of the shop.
 */
namespace VellaDor.Zombie.UI
{
    using UnityEngine;
    using VellaDor.Utils;

    public class OpenDiamondShop : MonoBehaviour
    {
        private tk2dUIItem item; 

        // Use this for initialization
        void Start()
        {
            item = GetComponent<tk2dUIItem>();
            if (item != null)
                item.OnClick += Item_OnClick;
        }

        private void Item_OnClick()
        {
            // Ignored while any popup is open or the tutorial is unfinished; otherwise the room
            // buttons are hidden, the diamond tab is selected, and then the shop popup opens.
            if (ServiceLocator.Get<PopupController>().currentPopup != null) return;

            if (ServiceLocator.Get<TutorialController>().IsDone)
            {
                ServiceLocator.Get<ButtonController>().OpenAllButton(false);
                ServiceLocator.Get<ShopViewToggleGroup>().ActiveDiamondShopView();
                ServiceLocator.Get<PopupController>().Open(GamePopup.Shop);
            }
        }
    }
}
