using System.Linq;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Acid rain: every zombie on the field takes the skill's strength as damage, each with an acid
    /// flash.
    /// </summary>
    public class AtrociousAcidSkill : BaseSkill
    {
        public override void ActiveSkill()
        {
            foreach (var zombie in ServiceLocator.Get<IBattleController>().ZombieCollection.ToList())
            {
                var flash = ObjectPool.Spawn(BattlePrefabName.ACID_FLASH, zombie.transform.position);
                zombie.TakeDamage(null, ability, false);
                if (flash != null)
                    flash.Recycle();
            }
        }
    }
}
