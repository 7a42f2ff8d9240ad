/*
 * Declares an empty class in the VellaDor.Zombie namespace, with no members.
 */
using VellaDor.Zombie.Model;

using UnityEngine;

namespace VellaDor.Zombie
{
    public class LuckyWheelRewards
    {
    }
}
