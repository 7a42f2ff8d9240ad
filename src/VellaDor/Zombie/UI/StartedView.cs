/*
 * Starter pack view: after the shared purchase handling it opens the offer's chests and sets the
 * player's starter-pack-bought flag.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using VellaDor.Database.Google;

    [Serializable]
    public class StartedView : PackView
    {
        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
        }

        /// <summary>
        /// This pack has no sold-out styling of its own.
        /// </summary>
        public override void SetGrayScale()
        {
        }
        
        public override void SetNormal()
        {
        }

        public override void OnBuySuccess()
        {
            base.OnBuySuccess();
            this.DoOpenChests();
            signalManager.playerData.OtherInfo.boughtStarterPack = true;
        }
    }
}
