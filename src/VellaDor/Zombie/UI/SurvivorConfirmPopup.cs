/*
 * Asks the player to confirm buying an item that collects survivors. Init has to be called once to
 * wire the buttons; Open closes whatever popup is current, stores the item and shows how many
 * survivors the player would collect. Buy dispatches the buy signal for the stored item, and every
 * way out of the popup reopens the shop.
 */
using UnityEngine;
using VellaDor.Zombie.Model;
using VellaDor.Utils;
using VellaDor.Big;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
    public class SurvivorConfirmPopup : MonoBehaviour
    {
        public ItemData survivorData;
        public tk2dUIItem btnClose, btnBuy, btnCancel;
        public tk2dTextMesh totalSurvivor;

        public void Init()
        {
            // Each call adds the handlers again, so calling Init twice would run them twice per
            // click.
            btnCancel.OnClick += Close;
            btnBuy.OnClick += BtnBuy_OnClick;
            btnClose.OnClick += Close;
        }

        void BtnBuy_OnClick()
        {
            ServiceLocator.Get<SignalManager>().buyItemSignal.Dispatch(survivorData);
            Close();
        }

        public void Open(ItemData data)
        {
            ServiceLocator.Get<PopupController>().CloseCurrentPopup(true);
            survivorData = data;
            var survivor = ZombieMath.NumberOfSurvivorCanBeCollected(ServiceLocator.Get<SignalManager>().playerData);
            // The count is formatted with two decimals, and the singular label is used for counts
            // of 1 or less.
            totalSurvivor.text = ZombieMath.ConvertToWackyString(survivor, 2) + " " + (survivor > 1 ? "Survivors" : "Survivor");
            PopupController.OpenWithAnimate(transform);
        }

        public void Close()
        {
            
			PopupController.CloseWithAnimate(transform);
            // Close, Cancel and a finished purchase all return to the shop popup.
            ServiceLocator.Get<PopupController>().Open(GamePopup.Shop);
        }
       
    }
}
