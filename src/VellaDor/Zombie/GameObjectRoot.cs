/*
 * Holds a zombie GameObject reference; its PostConstruct hook, which runs after injection, is
 * empty.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using FlatBuffers;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie
{
    public class GameObjectRoot
    {
        public GameObject zombie;



        [PostConstruct]
        public void PostConstruct()
        {
            
        }
    }
}
