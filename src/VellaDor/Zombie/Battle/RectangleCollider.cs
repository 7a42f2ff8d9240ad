using System;
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A rectangle of full width and height, centred on its owner's position moved by pivot.
    /// </summary>
    [Serializable]
    public class RectangleCollider : ICollider
    {
        public float width;
        public float height;
        public Vector2 pivot;
    }
}
