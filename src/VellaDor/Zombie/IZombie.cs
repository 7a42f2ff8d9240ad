/*
 * A zombie instance: its GameObject, an alive flag, a tap count, its data, a death Signal, and
 * Init, Appear and Destroy calls. Init takes the data, its own object and a root object.
 */
using VellaDor.Zombie.Model;
using strange.extensions.signal.impl;
using UnityEngine;

namespace VellaDor.Zombie
{
    public interface IZombie
    {
        GameObject obj { get; set; }
        bool IsAlive { get; }

        void Appear();

        void Init(ZombieData data, GameObject obj, GameObject root);

        int TotalTap { get; set; }

        ZombieData Data { get; set; }

        Signal zombieDieSignal { get; set; }

        void Destroy();
    }
}
