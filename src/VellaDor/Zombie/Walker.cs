/*
 * Implements an enemy that paces between local x -46 and 46 under its root, plus the mediator that
 * handles its taps. Init resets the tap count and the appear-sound flag, picks the health bar
 * sprite, and calls Appear, which places the walker on a random side. Update then steps obj toward
 * nextPos while the walker is shown and not stopped, and reverses it at each end. The mediator
 * forwards taps, advances the health bar and briefly stops the walker; on the death signal it
 * calls Destroy.
 */
using System;
using System.Collections;
using VellaDor.Utils;
using DG.Tweening;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Service;
using VellaDor.Zombie.UI;
using UnityEngine.UI;

namespace VellaDor.Zombie
{
    public class Walker : EventView, IZombie
    {
        protected Sequence moveSequence;
        public tk2dSprite spWalker;
        public tk2dSprite spHeathBar;
        /// <summary>
        /// Set by From and cleared by Destroy; Update moves the walker only while it is true.
        /// </summary>
        private bool isShowed;
        /// <summary>
        /// Pauses movement without hiding the walker; set during a hit reaction and by the tutorial
        /// mediator.
        /// </summary>
        public bool isStopped;
        public tk2dUIItem walkerItem;
        public int sign = 0;
        /// <summary>
        /// Ensures that Update attempts the appear sound at most once per Init.
        /// </summary>
        public bool isPlayedAppearFX=false;

        private IPopupController popupController;
        public Vector3 nextPos;

        public GameObject zombieRoot{get;set;}

        public int TotalTap{get;set;}

        protected override void Awake()
        {
            // Created before base.Awake, so the signal already exists if base registration lets a
            // mediator subscribe in OnRegister.
            zombieDieSignal = new Signal();
            base.Awake();
            popupController = ServiceLocator.Get<SignalManager>().popupController;

        }

        public Signal zombieDieSignal { get; set; }

        public virtual void Appear()
        {
            if(UnityEngine.Random.value < 0.5f)
            {
                From(true);
            }
            else
            {
                From(false);
            }
        }

        protected void From(bool isLeft)
        {
            isShowed = true;
            // Entering from the left gives sign -1, a start at x -46 and a target of x 46. The x
            // scale is -0.7, the same scale Update uses when heading for x 46.
            sign = !isLeft ? 1 : -1;

            if(zombieRoot!=null)
            {
                this.obj.transform.SetParent(zombieRoot.transform);
            }          
    
            obj.transform.localPosition = new Vector3(sign * 46, 0, 0);
            nextPos = new Vector3(-sign * 46, 0, 0);

            if (isLeft)
            {
                spWalker.scale = new Vector3(-0.7f, 0.7f, 0.7f);
            }
            else
            {
                spWalker.scale = new Vector3(0.7f, 0.7f, 0.7f);
            }
        }


        public void Init(ZombieData data, GameObject obj,GameObject root)
        {
            this.zombieRoot = root;
            this.isPlayedAppearFX = false;
            this.obj = obj;
            this.obj.transform.localRotation = Quaternion.identity;
            
            TotalTap = 0;
            Data = data;
            // A TapToKill value other than 1, 2 or 3 leaves the health bar sprite as it was.
            if (Data.TapToKill == 2)
            {
                spHeathBar.SetSprite(IconName.ZHeathBarState2);
            }
            else if (Data.TapToKill == 3)
            {
                spHeathBar.SetSprite(IconName.ZHeathBarState1);
            }
            else if (Data.TapToKill == 1)
            {
                spHeathBar.SetSprite(IconName.ZHeathBarState3);
            }     
            // Appear runs after obj and Data are set, because it positions obj and Update reads
            // Data.
            Appear();
            isStopped = false;
        }

        public void Destroy()
        {
            // Clearing isShowed stops Update's movement. obj stays active, and the tweens on its
            // transform are killed.
            isStopped = false;
            isShowed = false;
            obj.transform.DOKill();
        }

        public GameObject obj{get;set;}

        /// <summary>
        /// With TapToKill 3, the walker counts as alive at 0, 1 and 2 taps.
        /// </summary>
        public bool IsAlive { get { return TotalTap < Data.TapToKill;} }

        public ZombieData Data{ get; set; }


        public virtual void Update()
        {
            if (isShowed && !isStopped)
            {
                try
                {
                // Speed is 5 times Data.Speed units per second, or 5 without Data. At Speed 2 and
                // 60 frames per second, each step is about 0.17 units, and crossing the 92 units
                // between ends takes 9.2 seconds.
                obj.transform.localPosition = Vector3.MoveTowards(obj.transform.localPosition, nextPos, Time.deltaTime * 5* ((Data!=null)?Data.Speed:1));
                }
                catch(Exception ex)
                {
                    Debug.Log("-------------walker zombid null bug--------------");
                    Debug.Log(nextPos);
                    Debug.Log(obj);
                    Debug.Log(ex.Message);
                }  
              
              
               if (!isPlayedAppearFX)
               {
                   // The sound is tried once obj's screen x lies strictly inside a 20-pixel margin
                   // on both sides. The flag is set even when a popup blocks the sound, so a
                   // walker entering behind a popup stays silent.
                   if(Camera.main.WorldToScreenPoint(obj.transform.position).x>20)
                   {

                       if (Camera.main.WorldToScreenPoint(obj.transform.position).x < Screen.width - 20)
                       {
                           Debugger.Log("Screen Point :" + Camera.main.WorldToScreenPoint(obj.transform.position).x);
                           isPlayedAppearFX = true;
                           if (popupController.currentPopup == null)
                           {
                               ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ZWalkerAppearSFX);
                           }
                       }
                   }

               }

               
                // Within 0.01 of the target the walker turns: a target of 45 or more becomes -46,
                // and one of -45 or less becomes 46, with the scale flipped to match.
                if (Mathf.Abs(obj.transform.localPosition.x - nextPos.x) <= 0.01f)
                {
                    if (nextPos.x >= 45)
                    {
                        nextPos = new Vector3(-46, 0, 0);
                        spWalker.scale = new Vector3(0.7f, 0.7f, 0.7f);
                    }
                    else if (nextPos.x <= -45)
                    {
                        nextPos = new Vector3(46, 0, 0);
                        spWalker.scale = new Vector3(-0.7f, 0.7f, 0.7f);
                    }
                }
       
            }
        }
    }
  

    public class WalkerMediator : EventMediator
    {
        private bool isDestroy;

        [Inject]
        public Walker view { get; set; }

        [Inject]
        public TapOnZombieSignal tapSignal { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        public override void OnRegister()
        {              
                IZombie _usefulView = view;
                _usefulView.zombieDieSignal.AddListener(OnZombieDie);
                isDestroy = false;
                view.walkerItem.OnClick += OnClick;

                // Plays the appear sound once on registration, whether or not a popup is open.
                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ZWalkerAppearSFX);  
        }

        void OnZombieDie()
        {
            isDestroy = true;
            view.Destroy();
        }

        void OnClick()
        {
            tapSignal.Dispatch(view);
            try
            {
                // For example, TapToKill 2 with TotalTap 1 after the dispatch gives index 3.
                int spriteIndex = 4 - view.Data.TapToKill + view.TotalTap;
                if (spriteIndex <= 4)
                {
                    view.spHeathBar.SetSprite("zombieHPbar_state" + spriteIndex);
                }
            }catch(Exception)
            { 
                
            }
            routineRunner.StartCoroutine(Hit());
        }

        IEnumerator Hit()
        {
            // Movement pauses for 0.3 seconds, the length of the red flash. The 0.4-second shake
            // finishes after the walker moves again.
            view.isStopped = true;
        	
        	view.spWalker.DOColor(new Color(1, 0, 0, 0.6f), 0.3f).SetEase(Ease.Flash).OnComplete(() =>
        	{
        		view.spWalker.color = Color.white;
        	});
        	
        	view.spWalker.transform.DOShakeRotation(0.4f, 30f, 5, 10f).OnComplete(() =>
        	{
        		view.spWalker.transform.localRotation = Quaternion.identity;
        	});
            yield return new WaitForSeconds(0.3f);
            view.isStopped = false;
        }
    
    }
}
