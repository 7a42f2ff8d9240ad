/*
 * A MonoBehaviour timer whose only working member is SpeedUp, which sets Unity's global
 * Time.timeScale and so changes scaled time for every object in the game; Start, Stop and Update
 * do nothing.
 */
using UnityEngine;
using VellaDor.Zombie;
using VellaDor.Utils;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie
{
    public class GameLoop : MonoBehaviour , IGameTimer
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher{ get; set;}
        public void Start ()
        {
        }

        public void Stop ()
        {
        }

        public void SpeedUp(float value)    
        {
            Time.timeScale = value;
        }

        void Update()
        {
        }

    }
}
