/*
 * Second preview slot, showing either a weapon pack or a blueprint pack; its bought count is the
 * player's slot2BoughtTime, which each successful purchase increments.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;
    using VellaDor.Utils;
    using VellaDor.Zombie.Common;
    using Vellador.TypeOfPackExtension;

    [Serializable]
    public class VariableShopSlot2View : SlotView
    {
        public WeaponPreview weaponPreview;
        
        public BluePrintView bluePrintView;
        
        public tk2dSprite getNow;

        /// <summary>
        /// Registers the two pack views under the slot-2 preview role; call this before Init.
        /// </summary>
        public void InitPacks()
        {
            this.weaponPreview.SetPackViewType(PackViewType.PreviewSlot2Pack);
            this.bluePrintView.SetPackViewType(PackViewType.PreviewSlot2Pack);
        }
        public override void Init(VariableShopOfferItemRawData data)
        {
            if (data.TYPEOFPACK.IsWeaponPack()) {
                this.weaponPreview.Init(data);
            } else if (data.TYPEOFPACK.IsBluePrintPack()) {
                this.bluePrintView.Init(data);
            }
            // Read after the pack's Init has recorded it as PackView.previewSlot2Pack, and before
            // base.Init styles it.
            this.packView = PackView.previewSlot2Pack;
            base.Init(data);
        }
        
        public override int GetBoughtTime()
        {
            return ServiceLocator.Get<SignalManager>().playerData.OtherInfo.slot2BoughtTime;
        }
        
        public override void BuySuccess()
        {
            base.BuySuccess();
            ++ServiceLocator.Get<SignalManager>().playerData.OtherInfo.slot2BoughtTime;
        }
    }
}
