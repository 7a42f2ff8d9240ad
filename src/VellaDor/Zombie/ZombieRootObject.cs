/*
 * Exposes the attached GameObject's transform through a root property.
 */
using UnityEngine;

namespace VellaDor.Zombie
{
    public class ZombieRootObject : MonoBehaviour
    {
        public Transform root
        {
            get
            {
                return transform;
            }
        }
    }
}
