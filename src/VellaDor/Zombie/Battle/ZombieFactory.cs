using UnityEngine;
using VellaDor.Database.Google;

namespace VellaDor.Zombie.Battle
{
    public static class ZombieFactory
    {
        /// <summary>
        /// Takes a zombie from the pool of its prefab, Battle/Zombie/ and the enum name (such as
        /// Battle/Zombie/TYPE_1), under parent at position, ready to Go.
        /// </summary>
        public static BaseZombieEntity CreateZombie(ZombieCodeName codeName, bool isBoss, float waveFactor, ZombieRawData config, Transform parent, Vector3 position, float leagueFactor)
        {
            GameObject obj = ObjectPool.Spawn(BattlePrefabName.ZOMBIE_PREFABS_FOLDER + codeName, parent);
            obj.transform.position = position;
            var zombie = obj.GetComponent<BaseZombieEntity>();
            zombie.Setup(codeName, isBoss, waveFactor, leagueFactor);
            return zombie;
        }
    }
}
