using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// The button of one active skill in the battle HUD and the text that counts its cooldown.
    /// </summary>
    public class SkillUIHUD : MonoBehaviour
    {
        public tk2dUIItem button;
        public tk2dTextMesh cooldownText;
    }
}
