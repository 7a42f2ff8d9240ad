/*
 * Base class for components that GameObjectManager steps instead of Unity's Update. Start
 * registers the instance, and each OnUpdate stores the step it was given for subclasses and the
 * wait coroutine.
 */
using System.Collections;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Utilities
{
    public class TimeScaleIndependentUpdate : MonoBehaviour
    {
        public float deltaTime { get; private set; }

        public bool pauseWhenGameIsPaused = true;
    
        protected virtual void Awake()
        {
        
        }
    
        /// <summary>
        /// An override that doesn't call base.Start leaves the object unregistered, so it never
        /// receives OnUpdate.
        /// </summary>
        public virtual void Start()
        {
            ServiceLocator.Get<GameObjectManager>().AddObject(this);
        }
        
        public virtual void OnUpdate(float deltaTime)
        {
            this.deltaTime = deltaTime;
        }

        /// <summary>
        /// Adds the last stored step once per frame, so waiting 1 second at 0.02 per step takes
        /// about 50 frames.
        /// </summary>
        public IEnumerator TimeScaleIndependentWaitForSeconds(float seconds)
        {
            float elapsedTime = 0f;
            while (elapsedTime < seconds)
            {
                yield return null;
                elapsedTime += deltaTime;
            }
        }
    }
}
