/*
 * Highlights the post-battle reward spin after the first-win story ends. Start shows the story;
 * when it ends, one blink goes on the win popup's lucky-spin button and one on the bonus gift
 * popup's spin button, and DoSpinAfterBattle is awaited. That event removes the listener, hides
 * both blinks and sets the tutorial flag through Finished.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace VellaDor.Zombie.Tutorial {
    public class FirstTimeWinBattleStep : MonoBehaviour {
        private GameObject spinButtonBlink;

        private GameObject bonusRewardBlink;

        public void Finished () {
            ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowFirstTimeWinBattleStep = true;
        }

        public void Start () {
            ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeWinBattle);
            ServiceLocator.Get<IGameStory> ().OnEndMission += this.OnEndMidssion;
        }

        /// <summary>
        /// Unsubscribes first, so a later story ending does not spawn a second pair of blinks. Both
        /// popups are fetched from ServiceLocator here, so they need to exist when the story ends.
        /// </summary>
        private void OnEndMidssion (int hashCode) {
            ServiceLocator.Get<IGameStory> ().OnEndMission -= this.OnEndMidssion;
            spinButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXSpinAfterBattle);
            bonusRewardBlink = ObjectPool.Spawn (TutorialResourceConfig.FXBattleBonusRewardButton);
            bonusRewardBlink.transform.parent = ServiceLocator.Get<BattleWinPopup> ().openLuckySpinBtn.transform;
            bonusRewardBlink.transform.localPosition = Vector3.zero;
            spinButtonBlink.transform.parent = ServiceLocator.Get<BattleBonusGiftPopupMediator> ().view.btnDoSpin.gameObject.transform;
            spinButtonBlink.transform.localPosition = Vector3.zero;
            ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object) GameEvent.DoSpinAfterBattle, new EmptyCallback (this.DoSpinAfterBattle));
        }

        private void DoSpinAfterBattle () {
            ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener ((object) GameEvent.DoSpinAfterBattle, new EmptyCallback (this.DoSpinAfterBattle));
            bonusRewardBlink.SetActive (false);
            spinButtonBlink.SetActive (false);
            Finished ();
        }

        public TutorialStepName StepName {
            get { return TutorialStepName.FirstTimeWinBattle; }
        }
    }
}
