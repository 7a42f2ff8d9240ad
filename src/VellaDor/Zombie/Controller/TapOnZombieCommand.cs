/*
 * Counts a tap on a zombie and shows a tap effect 3 units above it. The effect is returned to the
 * pool 2 seconds later by a coroutine on the injected routine runner.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;

namespace VellaDor.Zombie.Controller
{
    public class TapOnZombieCommand : Command
    {
        [Inject]
        public IZombie zombie { set; get; }

        [Inject]
        public IRoutineRunner routine { set; get; }

        public override void Execute()
        {
            zombie.TotalTap++;

            GameObject o = ObjectPool.Spawn(ResourceConfig.FXZombieTap, zombie.obj.transform.position + Vector3.up * 3f);
            o.SetActive(true);
            routine.StartCoroutine(RecycleEffect(o));
        }

        public IEnumerator RecycleEffect(GameObject obj)
        {
            yield return new WaitForSeconds(2f);
            ObjectPool.Recycle(obj);
        }
    }
}
