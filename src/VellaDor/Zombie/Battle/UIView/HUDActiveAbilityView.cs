using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.Battle.UIView
{
    /// <summary>
    /// The active skill buttons of the battle HUD. abilitiesPosition[n] holds the x of each button
    /// when n buttons are shown. lockedSkillEffect shows when a locked skill is tapped.
    /// </summary>
    public class HUDActiveAbilityView : View
    {
        public Transform[] activeAbilities;
        public LockedSkillEffect lockedSkillEffect;
        public float[][] abilitiesPosition =
        {
            new float[] { },
            new float[] { 0 },
            new float[] { -6, 6 },
            new float[] { -12, 0, 12 },
            new float[] { -18, -6, 6, 18 }
        };
    }
}
