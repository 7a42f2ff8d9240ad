/*
 * Shows the HireManagerToWorkShop story once the room map is showing and no popup is open. Start
 * runs a coroutine on RoutineRunner that checks both conditions each frame; Finished does nothing.
 */
using System.Collections;
using VellaDor.Utils;


namespace VellaDor.Zombie.Tutorial {
    public class HireManagerToWorkShopStep : ITutorialStep {
    public void Finished () {
    }

    public void Start () {
        ServiceLocator.Get<RoutineRunner> ().StartCoroutine (this.StartRoutine ());
    }

    private IEnumerator StartRoutine () {

        while (ServiceLocator.Get<GameGlobalState> ().currentState != GameState.RoomMap || ServiceLocator.Get<VellaDor.Zombie.UI.PopupController> ().currentPopup != null)
        {
            yield return null;
        }
        ServiceLocator.Get<IGameStory> ().ShowStory(StoryName.HireManagerToWorkShop);
    }

    public TutorialStepName StepName {
        get { return TutorialStepName.WorkShopManagerIntroduction; }
    }
}
}
