/*
 * Runs the game's tutorial. After the first frame ends, it restores the saved step (a step class's
 * full type name, or "Done"), builds that step by reflection, queues the later linear steps and
 * starts it, then opens shop tabs, HUD buttons and zombies to match that progress. Alongside this,
 * ParanellTutorialSetup subscribes handlers to dispatcher events for side steps. NextStep starts
 * each queued step after a delay and saves its type name; once the queue is empty it saves "Done",
 * unlocks every button and shows the full game. All shared state is reached through
 * ServiceLocator.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using UnityEngine.UI;
using VellaDor.Zombie;
using VellaDor.Zombie.UI;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Common;
using VellaDor.Utils;

using DG.Tweening;
using VellaDor.Zombie.Tutorial;

namespace VellaDor.Zombie
{
    public class TutorialController : MonoBehaviour
    {

        /// <summary>
        /// These strings are full type names passed to GameUtils.GetInstance, so they must match
        /// the step classes exactly; BuildBedRoomStepSaveName is also the starting step when
        /// nothing is saved.
        /// </summary>
        public static string YoloBoostStepSaveName = "VellaDor.Zombie.Tutorial.YoloBoostStep";
        public static string KillZombieStepSaveName = "VellaDor.Zombie.Tutorial.KillZombieStep";
        public static string BuildBedRoomStepSaveName = "VellaDor.Zombie.Tutorial.BuildBedRoomStep";

        /// <summary>
        /// Counts the steps started by WaitToNextStep; once it passes 3, each later step also waits
        /// for 30 taps.
        /// </summary>
        public int currentIndex = 0;
        ITutorialStep currentStep;
        /// <summary>
        /// Holds the remaining linear steps in start order; PreSetup fills it, and NextStep and
        /// OnEndMission take from it.
        /// </summary>
        public Queue<ITutorialStep> tutorials = new Queue<ITutorialStep>();
        public bool IsInTutorial = true;
        /// <summary>
        /// The setter is empty, so assignments such as the one in ShowGameAfterTutorial leave the
        /// value unchanged.
        /// </summary>
        public bool IsDone { get{
            return ServiceLocator.Get<ButtonEnableData>().luckyWheelButton;

            }
			set { } 
		}


            
        void Awake()
		{
            IsInTutorial = true;

            // The controller is registered in Awake so that the ServiceLocator lookup of
            // TutorialController inside ParanellTutorialSetup finds this instance.
            ServiceLocator.Set<TutorialController>(this);
        }

        /// <summary>
        /// When true, Start exits at once: no step starts and no event listener is added.
        /// </summary>
        public bool isDisalbe = false;

        IEnumerator Start()
        {
            if(isDisalbe){
                yield break;
            }
            // PreSetup runs after the first frame ends, by which time the Start methods of objects
            // already in the scene have run.
            yield return new WaitForEndOfFrame();
            
            PreSetup();


            yield return null;
        }

        private void ParanellTutorialSetup()
        {
            playerdata = ServiceLocator.Get<IPlayerData>();
            if( ServiceLocator.Get<SignalManager>().playerData.OtherInfo.FirstTimeClickOnAddFriendButton){
              new AddFriendStep().Start();
            }

            if( ServiceLocator.Get<SignalManager>().playerData.OtherInfo.FirstTimeClickOnLuckyWheelButton){
                new LuckyWheelStep().Start();
            }


            // Each side step below subscribes only while its saved flag says it has not been
            // shown, and its handler unsubscribes itself, so it starts at most once per
            // subscription.
            if(!ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowBluePrintStep){
                ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.FirstUnlocked9thRoom, FirstUnlocked9thRoom);
            }

            // This listener is kept while either manager instruction is still pending;
            // OnBuyAnItemSuccess drops it once both flags are set.
            if(!ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedManagerInstruction || !ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedWorkShopManagerInstruction){
                ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.BuyAnItemSuccess, OnBuyAnItemSuccess);
            }

            if(ServiceLocator.Get<SignalManager>().playerData.OtherInfo.LifeTimeMovingOnFinished == 0){
                ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.MovingOnUnlocked, OnMovingOnUnlocked);
            }
            //Tutorial survivor
            if(!ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowSurvivorStep){
                ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.UpdateSurvivor, OnUpdateSurvivor);
            }
            //Tutorial firt time open item box
            if(!ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowFirstTimeOpenChest){
                // Early players, with fewer than 4 rooms or IsDone false, wait for
                // OpenShopChestTutorial; anyone else gets the step 3 seconds later. Invoke finds
                // the method by its string name, so renaming FirstTimeOpenChestStep breaks this
                // call. For example, 5 rooms with IsDone true takes the Invoke path.
                if(playerdata.Detail.totalRoomIDUnlocked < 4 || !ServiceLocator.Get<TutorialController>().IsDone)
                {
                    ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.OpenShopChestTutorial, FirstTimeOpenChestStep);                
                }else{
                    Invoke("FirstTimeOpenChestStep", 3);
                }
            }
            //Turorial first time battle
            if(!ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowFirstTimeBattleStep){
                // While the chest step is still unshown, the battle step waits for its own event;
                // once the chest step has been shown, the battle step starts after 3 seconds
                // through Invoke by name.
                if(!ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowFirstTimeOpenChest){
                    ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.FirstTimeBattle, FirstTimeBattle);
                }else{
                    Invoke("FirstTimeBattle", 3);
                }
            }
            //Tutorial first time win battle
            if(!ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowFirstTimeWinBattleStep){
                ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.FirstWinBattle, FirstTimeWinBattle);
            }
        }
        
        void FirstUnlocked9thRoom()
        {
            PlayerPrefs.SetInt("TUTORIAL_BLUEPRINT", 1);
            ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowBluePrintStep = true;
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.FirstUnlocked9thRoom, FirstUnlocked9thRoom);
            new BluePrintStep().Start();
        }

        void FirstTimeWinBattle(){
            // Each handler removes its listener before starting its step, so a repeated event does
            // not start the step again.
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.FirstWinBattle, FirstTimeWinBattle);
            new FirstTimeWinBattleStep().Start();
        }
        void FirstTimeOpenChestStep(){
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.OpenShopChestTutorial, FirstTimeOpenChestStep);
            new FirstTimeOpenChestStep().Start();
        }


        void FirstTimeBattle(){
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.FirstTimeBattle, FirstTimeBattle);

            new FirstTimeBattleStep().Start();
        }

        void FirstTimeGetToolBox()
        {

        }

        void OnBuyAnItemSuccess(strange.extensions.dispatcher.eventdispatcher.api.IEvent payLoad)
        {
            // The payload must be ItemData or this cast throws. Only AutoCollectProduction items
            // count: a first room ID of 3 triggers the manager introduction and 7 triggers the
            // workshop manager step. Each flag is set before its step starts, so each step shows
            // once.
            var itemData = (VellaDor.Zombie.Model.ItemData)payLoad.data;
            if(itemData.ItemType == ItemType.AutoCollectProduction){
                if(!ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedManagerInstruction && itemData.RoomID[0] == 3){
                    ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedManagerInstruction = true;
                    new ManagerIntroductionStep().Start();
                }
                if(!ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedWorkShopManagerInstruction && itemData.RoomID[0] == 7){
                    ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedWorkShopManagerInstruction = true;
                    new HireManagerToWorkShopStep().Start();
                }
                if(ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedManagerInstruction && ServiceLocator.Get<SignalManager>().playerData.OtherInfo.IsShowedWorkShopManagerInstruction){
                    ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.BuyAnItemSuccess, OnBuyAnItemSuccess);
                }
            }
        }

        void OnMovingOnUnlocked()
        {
            new MovingOnStep().Start();
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.MovingOnUnlocked, OnMovingOnUnlocked);
        }

        void OnUpdateSurvivor()
        {
            // Compares the player's survivors with the BigPrice of the first survivor shop item.
            // With a price of 50, a count of 40 keeps the listener, and a later count of 55 starts
            // the step and unsubscribes.
            if(ServiceLocator.Get<SignalManager>().playerData.Detail.survivor >= ServiceLocator.Get<UIShopMediator>().survivorItemViewCollection[0].itemData.BigPrice){
                new SurvivorUpgradeStep().Start();
                ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.UpdateSurvivor, OnUpdateSurvivor);
            }
        }

        IPlayerData playerdata;

        void PreSetup(){


            // The HUD overlay starts hidden and is shown again only for steps past LevelUp or when
            // the tutorial is finished.
            ServiceLocator.Get<UIHUDBottomButtonMediator>().view.ShowOverlayImage(false);
            ParanellTutorialSetup();
            string status = LoadStep();
            if ( status == "Done") {
                ShowGameAfterTutorial();
                return;
            }
            

            // The saved value is a step type name written by SaveStep. A name that no loaded
            // assembly knows gives null, and the first StepName access then throws
            // NullReferenceException.
            currentStep = (ITutorialStep)VellaDor.Utils.GameUtils.GetInstance(status);
            // The steps that follow one another, in TutorialStepName's order, after the saved one.
            foreach (string name in new[] { BuildBedRoomStepSaveName, YoloBoostStepSaveName, KillZombieStepSaveName })
            {
                var step = (ITutorialStep)VellaDor.Utils.GameUtils.GetInstance(name);
                // Only steps later than the resumed one are queued, so finished steps and the
                // current one are not repeated.
                if (step.StepName > currentStep.StepName)
                    tutorials.Enqueue(step);
            }
            currentStep.Start();


            // Only the gas upgrade tab opens here, and each check below unlocks more for steps
            // past a given TutorialStepName, so these thresholds depend on the enum's order. Past
            // CoffeeTime everything opens and the method returns before the HUD moves. Past
            // UpgradeRoom the bottom HUD slides to x 0 and the method returns. Past only LevelUp
            // it slides to x 7.5.
            ServiceLocator.Get<ShopViewToggleGroup>().ShowAllTabs(false);
            ServiceLocator.Get<ShopViewToggleGroup>().ShowTab(ShopTabDefine.GasUpgrade, true);
            if (currentStep.StepName > TutorialStepName.BuildBedroom)
            ServiceLocator.Get<PlayerInfoMediator>().ShowGasButton();
            if (currentStep.StepName > TutorialStepName.LevelUp)
            ServiceLocator.Get<UIHUDBottomButtonMediator>().view.ShowOverlayImage(true);

            if (currentStep.StepName > TutorialStepName.KillZombie)
            {
                ServiceLocator.Get<ZombieController>().GenerateZombie();
            }
            if (currentStep.StepName > TutorialStepName.CoffeeTime)
            {
                ServiceLocator.Get<ShopViewToggleGroup>().ShowAllTabs(true);
                ServiceLocator.Get<PlayerInfoMediator>().ShowSurvivorButton();
                return;
            }
            if (currentStep.StepName > TutorialStepName.AlmightyFinger)
            {
                ServiceLocator.Get<ShopViewToggleGroup>().ShowTab(ShopTabDefine.DiamondUpgrade, true);
            }

            if (currentStep.StepName > TutorialStepName.UpgradeRoom)
            {
                ServiceLocator.Get<UIHUDBottomButtonMediator>().view.transform.DOLocalMoveX(0, .1f);
                return;
            }
            if (currentStep.StepName > TutorialStepName.LevelUp)
            {
                ServiceLocator.Get<UIHUDBottomButtonMediator>().view.transform.DOLocalMoveX(7.5f, .1f);
            }


        }

        /// <summary>
        /// This end state is shared by a resumed, finished tutorial and by the end of NextStep:
        /// zombies, all shop tabs and every player-info button become available.
        /// </summary>
        void ShowGameAfterTutorial()
        {
            IsDone = true;
            IsInTutorial = false;
            ServiceLocator.Get<ZombieController>().GenerateZombie();
            ServiceLocator.Get<ShopViewToggleGroup>().ShowAllTabs(true);
            ServiceLocator.Get<PlayerInfoMediator>().ShowDiamondButton();
            ServiceLocator.Get<PlayerInfoMediator>().ShowSurvivorButton();
            ServiceLocator.Get<PlayerInfoMediator>().ShowInfoButton();
            ServiceLocator.Get<PlayerInfoMediator>().ShowGasButton();
            ServiceLocator.Get<UIHUDBottomButtonMediator>().view.ShowOverlayImage(true);
        }

        public string currentStepName{
            get{
                if(currentStep != null){
                    return currentStep.StepName.ToString();
                }
                return "Done";
            }
        }

        void OnTap(RoomMediator room, IRoomData data)
        {
            // Taps count only in the Normal game state without coffee time, and any other tap
            // resets the count to 0, so the 10- and 30-tap waits need consecutive qualifying taps.
            if (ServiceLocator.Get<SignalManager>().gameState.currentState == GameState.Normal && !ServiceLocator.Get<SignalManager>().playerData.Bonus.IsCoffeeTimeActivated)
            {
                totalTap++;
            }
            else
            {
                totalTap = 0;
            }
        }


        public void DisalbeTutorial()
        {
            var buttonCollection = ServiceLocator.Get<ButtonController>().buttonCollection;

            foreach (var button in buttonCollection)
            {
                button.Value.IsEnable = true;
            }
        }




        void OnEndMission(int mission)
        {
            // Only mission 1 acts: it unsubscribes from GameStory and starts the next queued step
            // at once, with no save and no delay, unlike NextStep.
            if (mission == 1)
            {
                ServiceLocator.Get<GameStory>().OnEndMission -= OnEndMission;
                if (tutorials.Count > 0)
                {
                    currentStep = tutorials.Dequeue();
                    currentStep.Start();
                }
            }

        }


        public void Stop()
        {
        }


        public void Play()
        {
        }

        IEnumerator ShowSaleManText()
        {
            // Polls every frame until the game is in the Normal state with at least 10 counted
            // taps, then shows the SaleMan mission once.
            while (true)
            {
                if (ServiceLocator.Get<SignalManager>().gameState.currentState == GameState.Normal && totalTap >= 10)
                {
                    break;
                }
                yield return null;
            }

            ServiceLocator.Get<GameStory>().ShowMission(TutorialMission.SaleMan);
        }

        [SerializeField] int totalTap = 0;
        public void NextStep()
        {
            if (tutorials.Count > 0)
            {
                currentStep = null;
                currentStep = tutorials.Dequeue();

                StartCoroutine(WaitToNextStep());


            }
            else{
                // "Done" is saved first, so a restart from this point on goes straight to
                // ShowGameAfterTutorial.
                SaveStep("Done");
                // IsDone reads the lucky wheel button, so every button is unlocked and saved.
                ButtonEnableData buttons = ServiceLocator.Get<ButtonEnableData>();
                buttons.UnlockAllButton();
                buttons.Save();
                ServiceLocator.Get<ButtonController>().EnableAllButton();
                ServiceLocator.Get<ButtonController>().OpenAllButton(true);
                currentStep = null;
                ShowGameAfterTutorial();
                // Subscribers hear of completion only after the full game is shown, and the null
                // check covers the case of no subscriber.
                if (OnTutorialFinished != null)
                    OnTutorialFinished();
            }
        }

        IEnumerator WaitToNextStep()
        {
            if(currentStep != null){
                // The step's type name is saved before the wait, so quitting during the delay
                // resumes at this step.
                SaveStep(currentStep.GetType().ToString());
            }
            yield return new WaitForSeconds(1f);
            // With currentIndex starting at 0, the first four steps start 2 seconds after
            // NextStep. From the fifth step on, each waits 1 second and then for 30 counted taps,
            // so 29 taps keeps it waiting.
            if (currentIndex > 3)
            {
                while (totalTap < 30)
                {
                    yield return null;
                }
                currentStep.Start();
                totalTap = 0;
                currentIndex++;
            }
            else
            {
                yield return new WaitForSeconds(1f);
                currentStep.Start();
                totalTap = 0;
                currentIndex++;
            }



        }



        public float timeFromLastTutorial = 0;
        public int numberOfTapFromLastTutorial = 0;
        public Action OnTutorialFinished;

        public void SaveShowSurvivorUpgrade(){
            // This flag has its own key beside the step key, and like every save its value goes
            // through BinaryFormatter bytes.
            SaveGame.Instance.Save(true, "data.alley?tag=T_T_S_SU");
        }
        public void SaveStep(string currentStep){
            SaveGame.Instance.Save(currentStep, "data.alley?tag=T_T_S");
        }

        string LoadStep(){
            bool exist = SaveGame.Instance.Exists("data.alley?tag=T_T_S");
            if(exist){
                var step = SaveGame.Instance.Load<string>("data.alley?tag=T_T_S");
                return step;
            }
            // With no saved step, a new game starts at the bed room step.
            return BuildBedRoomStepSaveName;
        }


    }
}
