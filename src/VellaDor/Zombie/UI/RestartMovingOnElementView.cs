/*
 * Animates the moving-on car and the survivor-gain popup. PreStartMoving and StartMoving each play
 * a ready sound and tween the car along local x. When a tween starts, they turn on the car effect
 * and a looping engine sound, which is kept in runningSource so the mediator can stop it.
 * DoWheelEffectIE shows the wheel effect for a set number of seconds. DoIncreaseSurvivorNumberIE
 * counts a survivor gain up in a popup, then writes a previous + gain = total line into the
 * moving-on finished popup.
 */
using System.Collections;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class RestartMovingOnElementView : View
    {
        public GameObject car;

        public tk2dSprite carIcon;

        public Animation survivorNotify;

        public tk2dTextMesh survivorIncreseNumber;

        public GameObject wheelEffect;

        public AnimationCurve carMoveCurve;

        public GameObject carFX;

        /// <summary>
        /// Replaced each time a move tween starts; the mediator stops it when the car leaves.
        /// </summary>
        internal AudioSource runningSource;

        [Inject]
        public IPlayerData playerData
        {
            get;
            set;
        }

        public void PreStartMoving()
        {
            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_movingOn_CarReady, false, 1f);
            // After 0.5 s the car eases to x -20 over 1 s. OnStart runs after the delay and sets
            // runningSource, so the loop is set before OnComplete stops it, hides the effects and
            // boards the survivors through RoomHUDMediator.
            this.car.transform.DOLocalMoveX(-20f, 1f, false).SetDelay(0.5f).SetEase(Ease.OutSine).OnComplete(delegate
                {
                    this.carFX.SetActive(false);
                    this.wheelEffect.SetActive(false);
                    ServiceLocator.Get<RoomHUDMediator>().PutSurvivorIntoCar();
                    this.runningSource.Stop();
                }).OnStart(delegate
                {
                    this.carFX.SetActive(true);
                    this.runningSource = ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_movingOn_MoveAccelerateLoop, true, 1f);
                });
            // The wheel effect turns on at once, before the tween's delay ends.
            this.wheelEffect.SetActive(true);
        }

        public void StartMoving()
        {
            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_movingOn_CarReady, false, 1f);
            // Eases to x -37 over 5 s. The completion hides only the car effect; the engine loop
            // and wheel effect stay on until the mediator's finish handler stops the loop and runs
            // a 4 s wheel effect.
            this.car.transform.DOLocalMoveX(-37f, 5f, false).SetDelay(0.5f).SetEase(Ease.OutSine).OnComplete(delegate
                {
                    this.carFX.SetActive(false);
                }).OnStart(delegate
                {
                    this.carFX.SetActive(true);
                    this.runningSource = ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_movingOn_MoveAccelerateLoop, true, 1f);
                });
            this.wheelEffect.SetActive(true);
        }

        public void DoWheelEffectIE(float duration)
        {
            this.StartCoroutine(this.WheelEffectIE(duration));
        }

        /// <summary>
        /// Each call starts its own coroutine, so with overlapping calls the first to finish hides
        /// the effect.
        /// </summary>
        private IEnumerator WheelEffectIE(float duration)
        {
            this.wheelEffect.SetActive(true);
            yield return new WaitForSeconds(duration);
            this.wheelEffect.SetActive(false);
            yield break;
        }

        public void DoIncreaseSurvivorNumberIE(BigDouble increaseValue)
        {
            this.StartCoroutine(this.IncreaseSurvivorNumberIE(increaseValue));
        }

        private IEnumerator IncreaseSurvivorNumberIE(BigDouble increaseValue)
        {
            yield return new WaitForSeconds(2f);
            // Subtracts the popup's own world x, moving it to x 0 while keeping y and z.
            this.survivorNotify.gameObject.transform.position -= new Vector3(this.survivorNotify.gameObject.transform.position.x, 0f, 0f);
            this.survivorNotify.Play("IncreaseSurvivor_Popup");
            this.survivorIncreseNumber.text = "+ 0";
            // Counts from 0 in 100 steps 0.05 s apart (5 s in all), adding one hundredth of the
            // gain each time: a gain of 500 adds 5 per step.
            BigDouble currentValue = 0L;
            yield return new WaitForSeconds(1f);
            BigDouble increaseSapce = increaseValue / 100L;
            for (int i = 0; i < 100; i++)
            {
                yield return new WaitForSeconds(0.05f);
                currentValue += increaseSapce;
                this.survivorIncreseNumber.text = "+ " + ZombieMath.ConvertToWackyString(currentValue.RoundSmall(200), 2);
            }
            // The label's final text, such as "+ 500", is reused as the middle term of the
            // previous + gain = total line.
            string increaseNumber = this.survivorIncreseNumber.text;
            ServiceLocator.Get<MovingOnFinishedPopupMediator>().view.lbTotalSurvivors.text = ZombieMath.ConvertToWackyString(this.playerData.Detail.previousSurvivor, 2) + " " + increaseNumber + " = " + ZombieMath.ConvertToWackyString(this.playerData.Detail.survivor, 2);
            yield return new WaitForRealSeconds(1f);
            this.survivorNotify.Play("IncreaseSurvivor_Popup_Disable");
            yield break;
        }
    }
}
