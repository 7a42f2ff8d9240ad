/*
 * Builds a weapon from a fresh instance of the prefab at the Resources path, places it, and
 * returns its BaseWeaponEntity component.
 */
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    public static class WeaponFactory
    {
        public static BaseWeaponEntity CreateWeaponEntity(string prefabPath, Vector3 position)
        {
            GameObject obj = (GameObject)Object.Instantiate(Resources.Load<GameObject>(prefabPath));
            obj.transform.position = position;
            return obj.GetComponent<BaseWeaponEntity>();
        }
    }
}
