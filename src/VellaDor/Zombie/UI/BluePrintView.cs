/*
 * Shows a blueprint pack's blueprint count and, after a purchase, dispatches that count through
 * the toolbox signal before running the shared purchase bookkeeping.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;

    [Serializable]
    public class BluePrintView : PackView
    {

        public tk2dTextMesh quantityText;

        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            this.quantityText.text = data.Blueprints.ToString();
        }

        /// <summary>
        /// Left empty, so this pack has no sold-out styling of its own.
        /// </summary>
        public override void SetGrayScale()
        {
        }
        
        public override void SetNormal()
        {
        }

        public override void OnBuySuccess()
        {
            signalManager.changeToolboxSignal.Dispatch(this.data.Blueprints);
            base.OnBuySuccess();
        }
    }
}
