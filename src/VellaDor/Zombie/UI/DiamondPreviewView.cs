/*
 * Preview-slot view of a diamond pack that only writes the diamond amount into its text; it has no
 * sold-out styling and keeps the base purchase behaviour.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using VellaDor.Database.Google;
    using UnityEngine;

    [Serializable]
    public class DiamondPreviewView : PackView
    {

        public tk2dTextMesh diamond;
        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            diamond.text = data.Diamond.ToString();
        }

        public override void SetGrayScale()
        {
        }

        public override void SetNormal()
        {
        }

    }
}
