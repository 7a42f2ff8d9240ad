using System.Linq;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// The chopper strikes the zombie closest to the gate with the skill's strength, and every
    /// other zombie with half of it.
    /// </summary>
    public class CrazyChopperSkill : BaseSkill
    {
        public override void ActiveSkill()
        {
            var zombies = ServiceLocator.Get<IBattleController>().ZombieCollection.OrderBy(e => e.transform.position.x).ToList();
            for (int i = 0; i < zombies.Count; i++)
            {
                var hit = ObjectPool.Spawn(BattlePrefabName.CHOPPER_HIT, zombies[i].transform.position);
                zombies[i].TakeDamage(null, i == 0 ? ability : ability / 2, false);
                if (hit != null)
                    hit.Recycle();
            }
        }
    }
}
