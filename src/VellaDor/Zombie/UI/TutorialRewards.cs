/*
 * Animates a mission banner that slides in, then swaps to a reward message and flies a reward icon
 * toward the diamond icon. Awake finds the object tagged DiamondIcon and registers this instance
 * with the service locator, so other code reaches it without a reference. The MissionCompleted
 * overloads chain ShowMission into ShowReward through the completion callback. ShowReward then
 * calls the caller's handler when the flying icon arrives, before the icon's final shrink and
 * hide.
 */
using System;
using VellaDor.Utils;
using DG.Tweening;
using I2.Loc;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class TutorialRewards : MonoBehaviour
    {
        public Transform notiRoot;

        public tk2dSprite rewardIcon;
        public tk2dSprite missionIcon;
        public tk2dTextMesh misstionText;
        public GameObject diamondIcon;
        public GameObject rewardIconHolder;

        void Awake(){
            // The tag lookup runs once; ShowReward later uses this object's position as the fly
            // target.
            diamondIcon = GameObject.FindGameObjectWithTag("DiamondIcon");
            ServiceLocator.Set<TutorialRewards>(this);
        }

        public void MissionCompleted(string message, int rewardNumber, Action completedHandler, int y){
            // Fixed 0.1 start delay; y is where the banner stops before the reward step begins.
            ShowMission(message, 1.3f, 0.1f, () => ShowReward(rewardNumber, completedHandler), y);
        }

        public void MissionCompleted(string message, int rewardNumber, float startDelay, Action completedHandler){
            // Same chain, with a caller-chosen start delay and the banner stopping at y 36.
            ShowMission(message, 1.3f, startDelay, () => ShowReward(rewardNumber, completedHandler), 36);
        }

        /// <summary>
        /// 54 lifts the banner out of its resting place and 36 returns it there.
        /// </summary>
        public void HideMission(bool hide){
            if(hide)
                transform.DOLocalMoveY(54, 0.6f).SetEase(Ease.InBack);
            else
                transform.DOLocalMoveY(36, 0.6f).SetEase(Ease.OutBack);
		}

        public void ShowMission(string message, float delay, float startDelay, Action completedHandler, int y){
            rewardIcon.gameObject.SetActive(false);
            gameObject.SetActive(true);
            // Killing running tweens first stops an earlier sequence from moving the banner during
            // this one; the banner then restarts from y 45.
            transform.DOKill();
            transform.localPosition = Vector3.up * 45;
            misstionText.text = message;

            missionIcon.gameObject.SetActive(false);
            // Zero scale lets ShowReward pop the icon in from nothing.
            missionIcon.scale = Vector3.zero;

            transform.DOLocalMoveY(y, 0.50f).SetDelay(startDelay).SetEase(Ease.OutBack).OnComplete(() => {
                if (completedHandler != null)
                    completedHandler();
            });
		}
            
        public void ShowReward(int value, Action completedHandler){
            // Timeline: the mission icon pops in at 1 s, and the banner leaves at 2 s and then
            // returns to y 40 showing the reward text.
            rewardIcon.ChangeSortLayer(SortingLayer.UI);

            missionIcon.scale = Vector3.zero;
            missionIcon.gameObject.SetActive(true);

            missionIcon.DOScale(Vector3.one * 0.4f, 0.2f).SetDelay(1).SetEase(Ease.OutBack);
            transform.DOLocalMoveY(53, 0.5f).SetDelay(2).SetEase(Ease.InBack).OnComplete(delegate {
                missionIcon.gameObject.SetActive(false);

                rewardIcon.DOKill();
                // The icon is reparented to the banner and placed on the holder, so it rides along
                // as the banner slides back in.
                rewardIcon.transform.SetParent(transform);
                rewardIcon.transform.position = rewardIconHolder.transform.position;
                rewardIcon.SortingOrder = -14;
                rewardIcon.scale = Vector3.one * 0.4f;
                // Values of 1 or less append the _3 text, larger values the _2 text.
                misstionText.text = string.Format(ScriptLocalization.Get("TID_TUTORIAL_REWARD_1"), value) +
                                   (value <= 1 
                                              ? ScriptLocalization.Get("TID_TUTORIAL_REWARD_3") 
                                              : ScriptLocalization.Get("TID_TUTORIAL_REWARD_2"));
                rewardIcon.gameObject.SetActive(true);

                transform.DOLocalMoveY(40, 0.5f).SetEase(Ease.OutBack).OnComplete(delegate {
                    // Once the banner is in place, the icon moves to the top bar layer and is
                    // reparented to notiRoot so it can leave the banner.
                    rewardIcon.SortingOrder = 100;
                    rewardIcon.ChangeSortLayer(SortingLayer.TopBar);
                    rewardIcon.transform.SetParent(notiRoot);

                    // The icon flies for 0.8 s after a 0.6 s delay. On arrival it bumps to 0.5
                    // scale and the handler runs; then it shrinks back to 0.4 and is hidden.
                    rewardIcon.transform.DOLocalMove(diamondIcon.transform.position, 0.8f).SetDelay(0.6f).OnComplete(delegate {
                        rewardIcon.DOScale(Vector3.one * 0.5f, 0.2f).OnComplete(() => {
                            if (completedHandler != null)
                                completedHandler();
                            rewardIcon.DOScale(Vector3.one * 0.4f, 0.2f).OnComplete(() => {
                                rewardIcon.gameObject.SetActive(false);
                            });
                        });
                    });

                    // The banner leaves again 2 s after arriving, independent of the icon's
                    // flight.
                    transform.DOLocalMoveY(53, 0.5f).SetDelay(2).SetEase(Ease.InBack);
				});
            });
        }
    }
}
