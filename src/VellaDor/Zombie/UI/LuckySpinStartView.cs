/*
 * Scene references for the wheel popup: the spin button, the remaining-spin label, the rotating
 * wheel sprite and the glow sprite.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class LuckySpinStartView : View
    {
        public tk2dUIItem btnUseSpin;
        public tk2dTextMesh lbSpinRemain;
        public tk2dSprite circleDeck;
        public AnimationCurve curve;
        public tk2dSprite spinGlow;
    }    
}
