/*
 * Controls the car for the moving-on sequence. On registration it resets the car icon and wheel
 * effect, publishes its view through ServiceLocator, and listens for moving-on, game-state,
 * data-load and purchase events. After data loads, it marks moving-on unlocked if it already was
 * or if 6 or more rooms are unlocked, and parks the car. It also caches the next car upgrade and
 * refreshes it after each car upgrade purchase. Start moves the car up, then drives off and starts
 * parallax scrolling; finish stops the scrolling and drives the car out to x -90.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using System.Collections;
using DG.Tweening;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class RestartMovingOnElementMediator : EventMediator
    {
        /// <summary>
        /// The first car upgrade item, in collection order, whose ItemValue is above the car's
        /// current DistanceBonus.
        /// </summary>
        private ItemData nextUpgrade;

        [Inject]
        public RestartMovingOnElementView view
        {
            get;
            set;
        }

        [Inject]
        public IPlayerData playerModel
        {
            get;
            set;
        }

        [Inject]
        public TotalItemData totalItemData
        {
            get;
            set;
        }

        [Inject]
        public BuyItemSignal buyItemSignal
        {
            get;
            set;
        }

        public override void OnRegister()
        {
            this.dispatcher.AddListener(GameEvent.MovingOnUnlocked, new EmptyCallback(this.OnMovingOnUnlocked));
            this.dispatcher.AddListener(GameEvent.MovingOnFinished, new EmptyCallback(this.OnMovingOnFinished));
            this.dispatcher.AddListener(GameEvent.MovingOnStart, new EmptyCallback(this.OnMovingOnStart));
            this.view.carIcon.SetSprite(IconName.CarEmpty);
            this.view.wheelEffect.SetActive(false);
            // Lets other code reach this view through ServiceLocator.Get.
            ServiceLocator.Set<RestartMovingOnElementView>(this.view);
            this.dispatcher.AddListener(GameEvent.LoadDataSuccess, new EmptyCallback(delegate
                {
                    // Example: with 6 rooms unlocked and the flag false, the flag is set, the car
                    // is parked at (6, -0.9) and the wheel effect runs for 4 s.
                    bool flag = this.playerModel.Detail.isMovingOnUnlocked || this.playerModel.Detail.totalRoomIDUnlocked >= 6;
                    if (flag)
                    {
                        this.playerModel.Detail.isMovingOnUnlocked = true;
                        this.view.car.transform.localPosition = new Vector3(6f, -0.9f, 0f);
                        this.view.DoWheelEffectIE(4f);
                    }
                    // Picks the first item in collection order above the current bonus: values 10,
                    // 20, 30 with a bonus of 20 give the item with 30.
                    this.nextUpgrade = this.totalItemData.CarUpgradeItemCollection.Find((ItemData e) => e.ItemValue > this.playerModel.Car.DistanceBonus);
                }));
            this.dispatcher.AddListener(GameEvent.ChangeGameState, new EventCallback(this.OnChangeGameState));
            this.dispatcher.AddListener(GameEvent.BuyAnItemSuccess, new EventCallback(this.OnBuyItemSuccess));
        }

        private void OnBuyItemSuccess(IEvent payLoad)
        {
            ItemData itemData = (ItemData)payLoad.data;
            // Purchases of other item types leave the cached upgrade as it is.
            bool flag = itemData.ItemType == ItemType.CarUpgrade;
            if (flag)
            {
                this.nextUpgrade = this.totalItemData.CarUpgradeItemCollection.Find((ItemData e) => e.ItemValue > this.playerModel.Car.DistanceBonus);
            }
        }

        private void OnChangeGameState(IEvent payLoad)
        {
            GameState state = (GameState)payLoad.data;
            // The car is visible only in the Normal and MovingOnStart states and hidden in every
            // other state.
            this.view.car.gameObject.SetActive(state == GameState.Normal || state == GameState.MovingOnStart);
        }

        private void OnMovingOnUnlocked()
        {
            this.view.carIcon.SetSprite(IconName.CarEmpty);
            this.view.wheelEffect.SetActive(false);
            // Same parked position and 4 s wheel effect as the data-load path.
            this.view.car.transform.localPosition = new Vector3(6f, -0.9f, 0f);
            this.view.DoWheelEffectIE(4f);
        }

        /// <summary>
        /// The car pulls up and the survivors board it, then it drives off as the town scrolls
        /// past until the next house arrives (MovingOnStartCommand waits for it).
        /// </summary>
        private void OnMovingOnStart()
        {
            this.view.PreStartMoving();
            this.StartCoroutine(this.StartMovingIE());
        }

        private IEnumerator StartMovingIE()
        {
            // The 1.5 s covers PreStartMoving's 0.5 s delay plus its 1 s move, whose completion
            // puts the survivors in the car, before the drive-off starts.
            yield return new WaitForSeconds(1.5f);
            this.view.StartMoving();
            ServiceLocator.Get<ParalaxScrollManager>().DoStart();
        }

        private void OnMovingOnFinished()
        {
            ServiceLocator.Get<ParalaxScrollManager>().DoStop();
            this.view.DoWheelEffectIE(4f);
            // After a 0.3 s delay the car eases out to x -90 over 2 s; on completion the engine
            // loop stops and the stop sound plays.
            this.view.car.transform.DOLocalMoveX(-90f, 2f, false).SetDelay(0.3f).SetEase(Ease.OutSine).OnComplete(delegate
                {
                    // runningSource stays null until a move tween has started.
                    bool flag = this.view.runningSource != null;
                    if (flag)
                    {
                        this.view.runningSource.Stop();
                    }
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_movingOn_CarStop, false, 1f);
                });
        }
    }
}
