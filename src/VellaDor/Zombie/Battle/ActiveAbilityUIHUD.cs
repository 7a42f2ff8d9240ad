/*
 * Component that holds a SkillUIHUD reference, assignable in the inspector.
 */
using UnityEngine;
using VellaDor.Zombie.Battle;
using VellaDor.Utils;
using System.Linq.Expressions;

namespace VellaDor.Zombie.Battle
{
    public class ActiveAbilityUIHUD : MonoBehaviour
    {
        public SkillUIHUD skillUIHUD;
    }
}
