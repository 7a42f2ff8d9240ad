/*
 * Drives a flying enemy that starts at local x 40 at a random height, restarts the tweens on its
 * transform, and flips its sprite to follow its horizontal motion. Its mediator subscribes to the
 * death signal and to taps, and forwards each tap as a TapOnZombieSignal. It also starts and stops
 * a looping rocket sound, whose AudioSource is kept in the view's sound field so it can be stopped
 * on death or disable.
 */
using System;
using DG.Tweening;
using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie
{
    public class FlyPig : Walker
    {
        List<Vector3> wayPoint;
        public Transform rocketEffect;
        public tk2dUIItem flyPigItem;
        public DG.Tweening.DOTweenPath path;
        /// <summary>
        /// Holds the previous frame's local x; Update compares it with currentXPos to choose the
        /// facing.
        /// </summary>
        float previousXPos;
        float currentXPos;
        public AudioSource sound;


        public void DoResetPath()
        {
            transform.DORestart();
        }

        public override void Appear()
        {
            if (zombieRoot != null)
            {
                this.obj.transform.SetParent(zombieRoot.transform);
            }

            // Random.Range with integer bounds excludes the maximum, so the start height is a
            // whole value from 5 to 9.
            transform.position = new Vector3(40, UnityEngine.Random.Range(5, 10), 0);

            this.transform.DORestart();

            this.spWalker.scale = new Vector3(0.7f, 0.7f, 0.7f);
            this.rocketEffect.transform.localRotation = Quaternion.identity;
            // Both positions start equal, so the first Update sees no movement and keeps the
            // facing set above.
            currentXPos = this.transform.localPosition.x;
            previousXPos = currentXPos;

            sound = ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ZFlyPigRocketSound, true, 1);
        }

        /// <summary>
        /// Replaces Walker's Update without calling it, so stepping toward nextPos never runs here.
        /// Moving left keeps the x scale positive, moving right mirrors it, and no change in x
        /// leaves it as is.
        /// </summary>
        public override void Update()
        {
            currentXPos = transform.localPosition.x;
            if (currentXPos < previousXPos)
            {
                Vector3 theScale = spWalker.scale;
                if (theScale.x < 0.0f)
                {
                    this.spWalker.scale = new Vector3(0.7f, 0.7f, 0.7f);
                }
            }
            else if (currentXPos > previousXPos)
            {
                Vector3 theScale = spWalker.scale;
                if (theScale.x > 0.0f)
                {
                    this.spWalker.scale = new Vector3(-0.7f, 0.7f, 0.7f);
                }
            }
            previousXPos = currentXPos;

        }
    }


    public class FlyPigMediator : EventMediator
    {
        [Inject]
        public FlyPig view { get; set; }

        [Inject]
        public TapOnZombieSignal tapSignal { get; set; }

        public override void OnRegister()
        {              
                IZombie _usefulView = view;
                _usefulView.zombieDieSignal.AddListener(OnZombieDie);
                view.flyPigItem.OnClick += OnClick;         
        }

        public void OnZombieDie()
        {
            view.Destroy();
            ServiceLocator.Get<ISoundEngine>().StopSFX(view.sound);
        }

        void OnClick()
        {
            tapSignal.Dispatch(view);
        }

        /// <summary>
        /// Stops the rocket sound whenever the mediator is disabled; any exception from the lookup
        /// or the stop is swallowed.
        /// </summary>
        void OnDisable()
        {
            try
            {
                ServiceLocator.Get<ISoundEngine>().StopSFX(view.sound);
            }
            catch (Exception)
            {
               
            }            
        }

        /// <summary>
        /// On re-enable, restarts the looping sound only if the held source is not already playing,
        /// and keeps the new source.
        /// </summary>
        void OnEnable()
        {
            try
            {
                if (!view.sound.isPlaying)
                {
                    view.sound = ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ZFlyPigRocketSound, true, 1);
                }
            }
            catch
            {
                

            }
        }
       
    }
}
