/*
 * Moves a background layer by a fraction of the battle camera's offset from a reference position,
 * which gives a parallax effect. The distance field sets both that fraction and the layer's z.
 * Start finds the scroll camera by tag and caches its reference position and transform. Update
 * moves the layer only while the camera reports that it is moving. ExecuteInEditMode makes these
 * callbacks run in the editor too.
 */
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    [ExecuteInEditMode]
    public class ParallaxLayer : MonoBehaviour
    {
        public float distance;

        private const float MAX_DIST = 80;
        private float _parallaxFactor;

        [SerializeField] private Vector3 _cameraRefPosition;
        [SerializeField] private Transform _cameraTransform;
        private tk2dSprite[] _layerObjects;
        private BattleCameraScroll scrollCamera; 
        // Use this for initialization
        void Start()
        {
            // A distance of 40 gives a factor of 0.5, so the layer moves half as far as the
            // camera; any distance above 80 is capped at 1.
            _parallaxFactor = distance / MAX_DIST;
            if (_parallaxFactor > 1)
            {
                _parallaxFactor = 1;
            }

            // Needs an object tagged ScrollBattleCam that carries a BattleCameraScroll; without
            // one, this line throws.
            scrollCamera = GameObject.FindGameObjectWithTag("ScrollBattleCam").GetComponent<BattleCameraScroll>();
            
            _cameraRefPosition = scrollCamera.originalBattleCamPosition; //battleCam position FOR 0 camera position.
            _cameraTransform = scrollCamera.battleCam.transform;
        }

        void Update()
        {
            // While the camera is still, the layer keeps its last computed position.
            if (!scrollCamera.isMoving)  return;
            // With the camera 10 units right of its reference and a factor of 0.5, the layer ends
            // at x 5. The result is absolute, so it replaces the layer's own x and y.
            var distanceAmount = (_cameraTransform.position - _cameraRefPosition) * _parallaxFactor;

            //Plane this layer
            distanceAmount.z = distance;

            transform.position = distanceAmount;
        }
    }
}
