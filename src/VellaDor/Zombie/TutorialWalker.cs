/*
 * Defines a tutorial enemy that always enters from the right and halts near the middle, plus its
 * mediator. The mediator hides and freezes the walker while the room UI is in its add-friend or
 * level-up state, and restores it in the normal state, unless the walker has died. Each tap is
 * forwarded as a TapOnZombieSignal, advances the health bar sprite and starts a short hit
 * reaction.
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
    public class TutorialWalker : Walker
    {
        public override void Appear()
        {
            // From(false) sets sign to 1, so the walker starts at x 46 and heads for x -46.
            From(false);
        }

        public override void Update()
        {
            // While this transform is within 0.1 units of its parent's origin, base.Update is
            // skipped, so Walker neither moves obj nor turns it.
            if(this.transform.localPosition.magnitude<0.1f)
            {
                return;
            }
            base.Update();
        }
    }


    public class TutorialWalkerMediator : EventMediator
    {
        /// <summary>
        /// Set on death, so later UI state events cannot re-show or hide a walker that has already
        /// been destroyed.
        /// </summary>
        private bool isDestroy;

        [Inject]
        public TutorialWalker view { get; set; }

        [Inject]
        public TapOnZombieSignal tapSignal { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        public override void OnRegister()
        {              
                IZombie _usefulView = view;

                dispatcher.AddListener(GameEvent.RoomUIAddFriendState, disableKillZombie);
                dispatcher.AddListener(GameEvent.RoomUINormalState, enableKillZombie);
                dispatcher.AddListener(GameEvent.RoomUILevelUpState, disableKillZombie);
            
                _usefulView.zombieDieSignal.AddListener(OnZombieDie);
                isDestroy = false;
                view.walkerItem.OnClick += OnClick;         
        }

        void OnZombieDie()
        {
            isDestroy = true;
            view.Destroy();
        }

        void disableKillZombie()
        {
            if (!isDestroy)
            {
                IZombie _usefulView = view;
                _usefulView.obj.SetActive(false);
                view.isStopped = true;
            }
        }

        void enableKillZombie()
        {
            if (!isDestroy)
            {
                IZombie _usefulView = view;
                _usefulView.obj.SetActive(true);
                view.isStopped = false;
            }
        }

        void OnClick()
        {
            tapSignal.Dispatch(view);
            try
            {
                // Uses TotalTap as read after the dispatch. For example, TapToKill 3 with TotalTap
                // 1 gives index 2, which shows zombieHPbar_state2. Indices above 4 are skipped,
                // and any exception here is ignored.
                int spriteIndex = 4 - view.Data.TapToKill + view.TotalTap;
                if (spriteIndex <= 4)
                {
                    view.spHeathBar.SetSprite("zombieHPbar_state" + spriteIndex);
                }
            }
            catch (Exception)
            {

            }
            routineRunner.StartCoroutine(Hit());
        }

        IEnumerator Hit()
        {
            // Freezes movement for 0.3 seconds while the sprite flashes red. The shake lasts 0.4
            // seconds, so it ends just after movement resumes.
            view.isStopped = true;

            view.spWalker.DOColor(new Color(1, 0, 0, 0.6f), 0.3f).SetEase(Ease.Flash).OnComplete(() =>
            {
                view.spWalker.color = Color.white;
            });

            if (view.spWalker)
            {
                view.spWalker.transform.DOShakeRotation(0.4f, 30f, 5, 10f).OnComplete(() =>
                {
                    view.spWalker.transform.localRotation = Quaternion.identity;
                });
            }
            yield return new WaitForSeconds(0.3f);
            view.isStopped = false;
        }
    
    }
}
