/*
 * Exposes one static string naming the diamond icon, shared game-wide.
 */
using UnityEngine;

namespace VellaDor.Zombie.Common
{
    public static class GameObjectTag
    {
        public static string DiamondIcon = "DiamondIcon";
    }
}
