/*
 * A coroutine wait that ends once real time passes a deadline fixed at construction, so
 * Time.timeScale does not affect it.
 */
namespace VellaDor.Utils {

    using UnityEngine;

    public class WaitForRealSeconds : CustomYieldInstruction {
        private float waitTime;
        public WaitForRealSeconds(float time) { waitTime = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < waitTime; } }
    }
}
