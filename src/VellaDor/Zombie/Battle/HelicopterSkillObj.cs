/*
 * Moves the helicopter skill object along a spline and keeps its speed at 11 times the battle
 * speed. StartMove fetches the time controller that Update reads while moving, so it must run
 * first. Update applies the speed again whenever the battle speed differs from the last one
 * applied.
 */
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    public class HelicopterSkillObj : MonoBehaviour
    {
        public SWS.splineMove path;
        public Transform firedTrans;

        public IBattleTimeController timeController;
        bool isMoving = false;

        float currentBattleSpeed = 1f;
        float movementSpeed = 11;

        public void Pause()
        {
            path.Pause(1f);
        }

        public void StartMove()
        {
            timeController = VellaDor.Utils.ServiceLocator.Get<IBattleTimeController>();
            currentBattleSpeed = currentBattleSpeed;
            path.speed = movementSpeed;
            isMoving = true;
            path.StartMove();
            ChangeSpeed();
        }

        public void Stop()
        {
            isMoving = false;
        }

        public void Update()
        {
            if (isMoving)
            {
                if(path != null && currentBattleSpeed != timeController.BattleSpeed)
                    ChangeSpeed();
            }
        }

        void ChangeSpeed()
        {
            // Battle speed 2 gives a path speed of 22, and 0 gives 0.
            path.ChangeSpeed(movementSpeed * timeController.BattleSpeed);
            currentBattleSpeed = timeController.BattleSpeed;
        }
    }
}
