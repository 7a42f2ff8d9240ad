/*
 * First preview slot, offering starter, legendary chest, rare chest, diamond or full-blueprint
 * packs. Its bought count is the player's slot1BoughtTime, which each successful purchase
 * increments.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using VellaDor.Database.Google;
    using VellaDor.Utils;
    using VellaDor.Zombie.Common;
    using Vellador.TypeOfPackExtension;

    [Serializable]
    public class VariableShopSlot1View : SlotView
    {
        public StartedView startedView;

        public LegendaryChestView legendaryChestView;

        public RareChestView rareChestView;

        public DiamondPreviewView diamondView;

        public FullBluePrintView fullBluePrintView;

        /// <summary>
        /// Registers its five pack views under the slot-1 preview role; call this before Init.
        /// </summary>
        public void InitPacks()
        {
            this.startedView.SetPackViewType(PackViewType.PreviewSlot1Pack);
            this.legendaryChestView.SetPackViewType(PackViewType.PreviewSlot1Pack);
            this.rareChestView.SetPackViewType(PackViewType.PreviewSlot1Pack);
            this.diamondView.SetPackViewType(PackViewType.PreviewSlot1Pack);
            this.fullBluePrintView.SetPackViewType(PackViewType.PreviewSlot1Pack);
        }
        public override void Init(VariableShopOfferItemRawData data)
        {
            // The matching pack's Init sets PackView.previewSlot1Pack, which is read just below.
            if (data.TYPEOFPACK.IsStartedPack()) {
                this.startedView.Init(data);
            } else if (data.TYPEOFPACK.IsLegendaryChestPack()) {
                this.legendaryChestView.Init(data);
            } else if (data.TYPEOFPACK.IsRareChestPack()) {
                this.rareChestView.Init(data);
            } else if (data.TYPEOFPACK.IsDiamondPack()) {
                this.diamondView.Init(data);
            } else if (data.TYPEOFPACK.IsFullBluePrintPack()) {
                this.fullBluePrintView.Init(data);
            }
            // Must come before base.Init, whose SetStatus styles packView. If no type matched,
            // this picks up whichever view last became the slot-1 preview pack.
            this.packView = PackView.previewSlot1Pack;
            base.Init(data);
        }

        public override int GetBoughtTime()
        {
            return ServiceLocator.Get<SignalManager>().playerData.OtherInfo.slot1BoughtTime;
        }

        public override void BuySuccess()
        {
            base.BuySuccess();
            // Incremented before PackView refreshes the availability text, so with a limit of 3
            // the first purchase shows 2 left.
            ++ServiceLocator.Get<SignalManager>().playerData.OtherInfo.slot1BoughtTime;
        }
    }
}
