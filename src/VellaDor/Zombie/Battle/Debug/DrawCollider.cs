/*
 * Base for editor gizmo drawers. Unity calls OnDrawGizmos, which sets the gizmo colour and has the
 * subclass draw the collider held in col. BaseProjectile assigns col during setup.
 */
using UnityEngine;

namespace VellaDor.Zombie.Battle.Debug
{
    public abstract class DrawCollider : MonoBehaviour
    {
        public ICollider col;

        public Color debugColor = Color.green;
        public bool IsAllowedDrawing = true;
        
        public void OnDrawGizmos()
        {
            if (!IsAllowedDrawing && col != null)
                return;
            
            Gizmos.color = debugColor;
            OnDrawCollider();
        }

        public abstract void OnDrawCollider();
    }
}
