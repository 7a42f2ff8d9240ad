/*
 * Holds a zombie config and a routine runner, with calls to hide or show the flying zombie.
 */
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie.Controller
{
    public interface IZombieController
    {
        ZombieConfig zombieData { get; set; }

        IRoutineRunner routineRunner { get; set; }

        void HideFlyingZombie();

        void ShowFlyingZombie();
    }
}
