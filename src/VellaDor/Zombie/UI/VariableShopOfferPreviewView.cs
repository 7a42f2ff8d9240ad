/*
 * Holds the two preview slot views, slot 1 and slot 2.
 */
namespace VellaDor.Zombie.UI
{
    using System;

    [Serializable]
    public class VariableShopOfferPreviewView
    {
        public VariableShopSlot1View slot1View;
        
        public VariableShopSlot2View slot2View;
    }
}
