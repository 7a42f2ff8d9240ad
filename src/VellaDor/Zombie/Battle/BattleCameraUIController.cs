/*
 * Injected battle-camera helper. Init subscribes to the zombie-death and camera-shake signals and
 * finds the Camera and Animation on the object tagged "BattleCamera". A shake with number 2 plays
 * the clip "YoloCamera_master2".
 */
using Newtonsoft.Json;
using VellaDor.Database.Google;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    public class BattleCameraUIController
    {
        private Camera battleCam;
        private Animation battleCamAnimation;

        /// <summary>
        /// Init reads the injected signal properties, so it has to run after injection, which is
        /// what PostConstruct marks.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            zombieDieSignal.AddListener(OnZombieDie);
            battleCam = GameObject.FindGameObjectWithTag("BattleCamera").GetComponent<Camera>();
            battleCamAnimation = GameObject.FindGameObjectWithTag("BattleCamera").GetComponent<Animation>();
            cameraShakingSignal.AddListener(OnCameraShaking);
        }

        void OnCameraShaking(int number) {
            battleCamAnimation.Play("YoloCamera_master" + number.ToString());

        }
        [Inject]
        public ZombieDieSignal zombieDieSignal { get; set; }
        [Inject]
        public CameraShakingSignal cameraShakingSignal { get; set; }

        public void OnZombieDie(BaseZombieEntity zombie)
        {
            if (zombie.IsBoss)
            {
                return;
            }
        }

    }
}
