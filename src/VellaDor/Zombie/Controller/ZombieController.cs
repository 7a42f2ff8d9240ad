/*
 * Spawns, hides, reshows and rewards the zombies on screen: walkers are picked by a weighted roll
 * over cumulative appear rates up to a cap, and a flying zombie appears on a timer. Init
 * subscribes to game events; GenerateZombie waits for the Tap state with no popup, builds the rate
 * tables, starts the walker and fly coroutines and subscribes to kill, gather and moving-on
 * events. The shared flags gate everything: isStopped blocks spawning, isHidingZombie and
 * isMovingOn decide when zombies are hidden or shown, zombiesOnScreen tracks the live zombies and
 * totalWalkerOnScreen counts walkers. A kill removes the zombie, rolls a reward and restarts
 * walker generation if it had stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VellaDor.Zombie.UI;
using VellaDor.Zombie.Model;
using VellaDor.Utils;
using DG.Tweening;
using VellaDor.Zombie.Common;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace VellaDor.Zombie.Controller
{
	public class ZombieController : IZombieController
	{
		private IZombie flyPig;
		private IZombie walker;
		private GameObject flyZombieObj;
		/// <summary>
		/// Walkers spawned minus walkers killed; GenerateWalker compares it with
		/// zombieData.TotalWalkerOnScreen and OnGatherSurvivor resets it to 0.
		/// </summary>
		private int totalWalkerOnScreen;
		public bool isWalkerGenerationStarted;
		/// <summary>
		/// When true, GenerateWalker and GenerateFlyZombie skip spawning; hiding, gathering and
		/// moving on set it, and the show and generate routines clear it.
		/// </summary>
		private bool isStopped;
		/// <summary>
		/// Running sums of walker AppearRate in walkerData order, e.g. rates 0.5, 0.3, 0.2 give
		/// 0.5, 0.8, 1.0.
		/// </summary>
		private List<float> appearRate;
		private GameObject walkerPrefab;
		private ZombieData flyPigData;
		private List<ZombieData> walkerData;
		private List<float> rewardRate;
		private Transform zombieRoot;
		private GameObject flyZRoot;
		public List<IZombie> zombiesOnScreen;
		private GameObject RootView;
		private bool isMovingOn;
		/// <summary>
		/// True while zombies are deactivated; the show routines do nothing if it is false, and it
		/// stops coffee time from hiding twice.
		/// </summary>
		private bool isHidingZombie;
		/// <summary>
		/// Kept so a later LevelUp, AddFriend or OpenChest state can stop a pending reshow before
		/// it reactivates zombies.
		/// </summary>
		private IEnumerator ShowAllZombieIE;
		private GameObject tutorialZombie;

		[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get ;  set ; }	
		[Inject]
		public ZombieConfig zombieData { get; set; }
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		[Inject]
		public GameObjectRoot gameRoot { get; set; }
		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }
		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }
		[Inject]
		public ChangeToolboxSignal changeToolboxSignal { get; set; }
		[Inject]
		public RoomViewModelCollection roomViewModelCollection { get; set; }
		[Inject]
		public IPopupController popupController { get; set; }
		[Inject]
		public IGlobalGameState gameState { get; set; }
		[Inject]
		public TapSignal tapSignal { get; set; }
		[Inject]
		public IPlayerData playerData { get; set; }
		[Inject]
		public IBattleGameBridge battleGameBridge { get; set; }

		
		[PostConstruct]
		public void Init()
		{
			// Runs after injection, so dispatcher and the other injected members are ready.
			// FindWithTag returns null when the tag is missing, and reading .transform then
			// throws.
			isMovingOn = false;
			flyZRoot = GameObject.FindGameObjectWithTag ("RootView");
			zombieRoot = GameObject.FindWithTag("ZombieRoot").transform;
			zombiesOnScreen = new List<IZombie>();
			ServiceLocator.Set<ZombieController>(this);
			dispatcher.AddListener (GameEvent.MovingOnStart, delegate {
				// Like HideAllZombie, but it also sets isMovingOn, which blocks the Tap-state
				// reshow until WaitToReGenerateZombie clears it.
				isMovingOn = true;
				isStopped = true;
				isHidingZombie = true;
				for (int i = 0; i < zombiesOnScreen.Count; i++) {
					if (zombiesOnScreen[i].obj != null)
						zombiesOnScreen[i].obj.SetActive(false);
				}
				if (flyZombieObj != null)
					flyZombieObj.SetActive(false);
			}
			);
			dispatcher.AddListener (GameEvent.InGamePopupClose, OnInGamePopupClose);
			dispatcher.AddListener (GameEvent.ChangeGameState, OnChangeGameState);
			dispatcher.AddListener (GameEvent.CoffeeTimeActivated, OnCoffeeTimeActivated);
			dispatcher.AddListener (GameEvent.CoffeeTimeFinished, OnCoffeeTimeFinished);
		}

		void OnCoffeeTimeFinished ()
		{
			if (isHidingZombie) {
				// This reshow is not stored in ShowAllZombieIE, so a later state change cannot
				// stop it.
				routineRunner.StartCoroutine(ShowAllZombie ());
			}
		}

		void OnCoffeeTimeActivated ()
		{
			if (!isHidingZombie) {
				HideAllZombie ();
			}
		}

		void OnInGamePopupClose ()
		{
			// Closing the MovingOnFinish popup is the only path here that clears isMovingOn.
			if (popupController.previousPopup.Name == GamePopup.MovingOnFinish) {
				routineRunner.StartCoroutine(WaitToReGenerateZombie ());
			}
		}

		void OnChangeGameState (IEvent payLoad)
		{
			GameState currentState = (GameState)payLoad.data;
			// Tap reshows only when not moving on, currently hidden and coffee time is off; the
			// enumerator is kept so it can be stopped below.
			if (currentState == GameState.Tap && !isMovingOn && isHidingZombie && !ServiceLocator.Get<SignalManager>().playerData.Bonus.IsCoffeeTimeActivated) {

				ShowAllZombieIE = ShowAllZombie ();
				routineRunner.StartCoroutine (ShowAllZombieIE);
			} else if (currentState == GameState.LevelUp || currentState == GameState.AddFriend || currentState == GameState.OpenChest) {
				if (ShowAllZombieIE != null) {
					routineRunner.StopCoroutine (ShowAllZombieIE);
				}
				HideAllZombie ();
			} else if ((isHidingZombie && !isMovingOn) && (currentState != GameState.CoffeTime && currentState != GameState.Upgrade)) {
				HideAllZombie ();
			}
		}
		/// <summary>
		/// Deactivates zombies but keeps them in zombiesOnScreen so the show routines can
		/// reactivate them; entries whose obj is null are skipped.
		/// </summary>
		void HideAllZombie ()
		{
			isStopped = true;
			isHidingZombie = true;
			for (int i = 0; i < zombiesOnScreen.Count; i++) {
				if (zombiesOnScreen[i].obj != null)
					zombiesOnScreen[i].obj.SetActive (false);
			}
			if (flyZombieObj != null)
				flyZombieObj.SetActive (false);
		}

		IEnumerator ShowAllZombie ()
		{
			// Waits until no popup is open; isStopped is cleared before the hidden check, so
			// spawning resumes even when nothing was hidden.
			while (ServiceLocator.Get<PopupController>().currentPopup != null) {
				yield return null;	
			}
			isStopped = false;

			if (!isHidingZombie) {
				yield break;
			}
			isHidingZombie = false;
			for (int increment = 0; increment < zombiesOnScreen.Count; increment++) {
				// Each zombie moves to local x of ±46 to ±49, since the int Range excludes 50,
				// e.g. a value of 0.3 picks +1 and a range result of 47 gives x = 47.
				var randomNumber = UnityEngine.Random.value < 0.5f ? 1 : -1;
				if (zombiesOnScreen[increment].obj != null)
					zombiesOnScreen [increment].obj.transform.localPosition = new Vector3 ((float)(randomNumber * UnityEngine.Random.Range (46, 50)), 0, 0);
			}
			yield return new WaitForSeconds (0.15f);
			for (int increment = 0; increment < zombiesOnScreen.Count; increment++) {
				if (zombiesOnScreen[increment].obj != null)
					zombiesOnScreen[increment].obj.SetActive (true);
			}
			if (flyZombieObj != null)
				flyZombieObj.SetActive (true);
		}

		IEnumerator WaitToReGenerateZombie ()
		{
			// Same steps as ShowAllZombie, but it first waits 2 seconds and clears isMovingOn, and
			// it waits 2 seconds rather than 0.15 before reactivating.
			yield return new WaitForSeconds (2f);
			isMovingOn = false;
			while (ServiceLocator.Get<PopupController>().currentPopup != null) {
				yield return null;	
			}
			isStopped = false;

			if (!isHidingZombie) {
				yield break;
			}
			isHidingZombie = false;

			for (int increment = 0; increment < zombiesOnScreen.Count; increment++) {
				var randomNumber = UnityEngine.Random.value < 0.5f ? 1 : -1;
				if (zombiesOnScreen[increment].obj != null)
					zombiesOnScreen [increment].obj.transform.localPosition = new Vector3 ((float)(randomNumber * UnityEngine.Random.Range (46, 50)), 0, 0);
			}
			yield return new WaitForSeconds (2);
			for (int increment = 0; increment < zombiesOnScreen.Count; increment++) {
				if (zombiesOnScreen[increment].obj != null)
					zombiesOnScreen[increment].obj.SetActive (true);
			}
			if (flyZombieObj != null)
				flyZombieObj.SetActive (true);
		}

		public void CreateOneZombie ()
		{
			isStopped = false;
			// A new list drops the tracking of any earlier zombies without deactivating them; no
			// coroutines or listeners are started here.
			zombiesOnScreen = new List<IZombie> ();
			Debugger.Log ("Zombie Controller Init");
			rewardRate = new List<float> ();
			walkerPrefab = Resources.Load<GameObject> (ResourceConfig.WalkerPrefab);
			flyPigData = zombieData.Zombie.Find((ZombieData e) => {
				return e.Type == ZombieType.Fly;
			});
			walkerData = zombieData.Zombie.FindAll ((ZombieData e) => {
				return e.Type == ZombieType.Walker;
			});
            
			appearRate = new List<float> ();
			float currentRate = 0f;
			int increment = 0;
			for (; increment < walkerData.Count; increment++) {
				currentRate += walkerData [increment].AppearRate;
				appearRate.Add (currentRate);
			}
			// Picks the first walker whose cumulative rate exceeds the roll: with sums 0.5, 0.8,
			// 1.0 a roll of 0.65 picks index 1. If the rates add up to less than the roll, no
			// walker is created.
			var randomSelect = UnityEngine.Random.value;
			float lastWalkerAppearRate = 0f;
			increment = 0;
			for (; increment < walkerData.Count; increment++) {
				if (randomSelect < appearRate [increment] && randomSelect >= lastWalkerAppearRate) {
					CreateWalker (walkerData [increment]);
					totalWalkerOnScreen++;
					break;
				}
				lastWalkerAppearRate = appearRate [increment];
			}
		}

		public void GenerateTutorialZombie ()
		{
			// The tutorial zombie is built from hand-set data: one tap to kill, speed 2 and the
			// name VerySlow.
			tutorialZombie = ObjectPool.Spawn (ResourceConfig.ZombieTutorial);
			ZombieData data = new ZombieData ();
			data.TapToKill = 1;
			data.Speed = 2;
			data.Name = "VerySlow";
			IZombie zombie = tutorialZombie.GetComponent<IZombie> ();
			zombie.Init (data, tutorialZombie, zombieRoot.gameObject);
			zombiesOnScreen.Add (zombie);
			// This listener fires on any KilledZombie event, and OnKillTutorialZombie removes it
			// after the first one.
			dispatcher.AddListener (GameEvent.KilledZombie, OnKillTutorialZombie);
		}

		void OnKillTutorialZombie (IEvent payLoad)
		{
			IZombie zombie = (IZombie)payLoad.data;
			GameObject obj = ObjectPool.Spawn (ResourceConfig.GasEffect);
			// The effect's position is read from the zombie before DestroyImmediate; the grant is
			// a fixed 100 gas, whatever the zombie's data.
			obj.transform.position = zombie.obj.transform.position + Vector3.up * 10;
			obj.transform.SetParent (zombieRoot);
			GasEffect effect = obj.GetComponent<GasEffect> ();
			effect.SetText ("100");
			effect.SetIcon (IconName.Gas);
			changeGasSignal.Dispatch (new VellaDor.Big.BigDouble(100), true);
			effect.StartAnimate ();
			GameObject.DestroyImmediate (tutorialZombie);
			dispatcher.RemoveListener (GameEvent.KilledZombie, OnKillTutorialZombie);
		}

		public void GenerateZombie ()
		{
			routineRunner.StartCoroutine (GenerateZombieRoutine ());
		}

		public void HideFlyingZombie() {
			if (flyZombieObj != null) 
				flyZombieObj.SetActive(false);
		}

		public void ShowFlyingZombie() {
			if (flyZombieObj != null) 
				flyZombieObj.SetActive(true);
		}

		IEnumerator GenerateZombieRoutine ()
		{
			// Waits until no popup is open and the state is Tap, then waits 0.2 seconds more
			// before rebuilding the shared state.
			while (ServiceLocator.Get<PopupController>().currentPopup != null || gameState.currentState != GameState.Tap) {
				yield return null;
			}
			yield return new WaitForSeconds (0.2f);
			isStopped = false;
			zombiesOnScreen = new List<IZombie> ();
			rewardRate = new List<float> ();
			// The root is looked up again here, so a ZombieRoot replaced since Init is picked up.
			zombieRoot = GameObject.FindWithTag("ZombieRoot").transform;
			walkerPrefab = Resources.Load<GameObject> (ResourceConfig.WalkerPrefab);
			flyPigData = zombieData.Zombie.Find((ZombieData e) => {
				return e.Type == ZombieType.Fly;
			});
			walkerData = zombieData.Zombie.FindAll ((ZombieData e) => {
				return e.Type == ZombieType.Walker;
			});
			appearRate = new List<float> ();
			float currentRate = 0;
			for (int increment = 0; increment < walkerData.Count; increment++) {
				currentRate += walkerData [increment].AppearRate;
				appearRate.Add (currentRate);
			}
			// Each call to GenerateZombie starts another copy of both coroutines and adds these
			// listeners again.
			routineRunner.StartCoroutine (GenerateWalker ());
			routineRunner.StartCoroutine (GenerateFlyZombie());
			dispatcher.AddListener (GameEvent.KilledZombie, OnKilledZombie);
			dispatcher.AddListener (GameEvent.GatherSurvivor, OnGatherSurvivor);
			dispatcher.AddListener (GameEvent.MovingOnStart, OnMovingOnStart);
		}

        private void OnGatherSurvivor()
        {
			// Walkers stop spawning and the count drops to 0; a GenerateWalker loop that is still
			// running spawns again once isStopped is cleared.
			isStopped = true;
			totalWalkerOnScreen = 0;
			foreach (IZombie zombie in zombiesOnScreen) {
				if (zombie.obj == null)
					continue;
				zombie.obj.SetActive(false);
				zombie.Destroy();
			}
			zombiesOnScreen.Clear();
        }

		private void OnMovingOnStart()
        {
			isStopped = true;
        }

        void OnKilledZombie (IEvent payLoad)
		{
			IZombie zombie = (IZombie)payLoad.data;
			zombiesOnScreen.Remove (zombie);
			if (zombie.Data.Type == ZombieType.Walker) {
				// If GenerateWalker exited because the cap was reached, one kill drops the count
				// below the cap and starts it again.
				totalWalkerOnScreen--;
				if (!isWalkerGenerationStarted)
					routineRunner.StartCoroutine (GenerateWalker ());
				
			}
			rewardRate.Clear ();
			float rewardCurrentRate = 0;
			int i = 0;
			for (; i < zombie.Data.Reward.Count; i++) {
				rewardCurrentRate += zombie.Data.Reward [i].DropRate;
				rewardRate.Add (rewardCurrentRate);
			}
			// Reward pick over cumulative DropRate: rates 0.6 gas and 0.1 diamond give 0.6 and
			// 0.7, so a roll of 0.65 drops a diamond and 0.85 drops nothing.
			var randomReward = UnityEngine.Random.Range (0.001f, 1f);
			float lastWalkerRewardRate = 0f;
			for (i = 0; i < rewardRate.Count; i++) {
				if (randomReward < rewardRate [i] && randomReward >= lastWalkerRewardRate) {
					DropReward (zombie.Data.Reward [i], zombie);
					break;
				}
				lastWalkerRewardRate = rewardRate [i];
			}
			// The flying zombie's object is destroyed, while walkers go back to the pool and are
			// deactivated.
			if (zombie.Data.Type == ZombieType.Fly) {
				if (flyZombieObj != null) {
					
					try {
						GameObject.Destroy (flyZombieObj);
					} catch (Exception e) {
						//Ignored
					}
				}
					
			} else {
				ObjectPool.Recycle (zombie.obj);
				zombie.obj.SetActive (false);
			}
		}

		private void DropReward (Reward reward, IZombie zombie)
		{
			GameObject obj = ObjectPool.Spawn (ResourceConfig.GasEffect);
			obj.transform.position = zombie.obj.transform.position + Vector3.up * 10;
			obj.transform.SetParent (zombieRoot);
			GasEffect effect = obj.GetComponent<GasEffect> ();
			// Defaults to 1 gas; each case overwrites the type and value, and it is sent only for
			// the flying zombie.
			TripleReward value = new TripleReward (RewardType.Gas, new VellaDor.Big.BigDouble(1));
			VellaDor.Big.BigDouble tapProduction = ZombieMath.HeighestTapProductionBonus (roomViewModelCollection, playerData);
			switch (reward.RewardType) {
			case RewardType.Gas:
				value.rewardType = RewardType.Gas;
				var gasPerSecond = ZombieMath.GasPerSecond (roomViewModelCollection);
				// Early game, when gas per second is below 200 or tap production is below 1, uses
				// fixed amounts by name: 10 by default, Slow 20, Fast 30, Pig 100.
				if (gasPerSecond < new VellaDor.Big.BigDouble(200) || tapProduction < new VellaDor.Big.BigDouble(1)) {
					var gasToReward = new VellaDor.Big.BigDouble(10);
					if (zombie.Data.Name == "Slow") {
						gasToReward = new VellaDor.Big.BigDouble(20);
					} else if (zombie.Data.Name == "Fast") {
						gasToReward = new VellaDor.Big.BigDouble(30);
					} else if (zombie.Data.Name == "Pig") {
						gasToReward = new VellaDor.Big.BigDouble(100);
					}
					effect.SetText (ZombieMath.ConvertToWackyString (gasToReward, 2));
					effect.SetIcon (IconName.Gas);
					value.rewardValue = gasToReward;
					if (zombie.Data.Type != ZombieType.Fly)
						changeGasSignal.Dispatch (gasToReward, true);
				} else {
					// Otherwise tap production times 3 by default, Slow 5 and Fast 8, e.g. tap
					// production 50 on a Fast zombie gives 400; Pig gets 20% of gas per second
					// through RoundSmall(200).
					var gasSpecialReward = tapProduction * 3;
					
					if (zombie.Data.Name == "Slow") {
						gasSpecialReward = tapProduction * 5;
					} else if (zombie.Data.Name == "Fast") {
						gasSpecialReward = tapProduction * 8;
					} else if (zombie.Data.Name == "Pig") {
						gasSpecialReward = (gasPerSecond * 0.2).RoundSmall(200);
					}
					effect.SetText (ZombieMath.ConvertToWackyString (gasSpecialReward, 2));
					value.rewardValue = gasSpecialReward;
					effect.SetIcon (IconName.Gas);
					if (zombie.Data.Type != ZombieType.Fly)
						changeGasSignal.Dispatch (gasSpecialReward.RoundSmall(200), true);
				}
				break;
			case RewardType.Diamond:
				value.rewardType = RewardType.Diamond;
				// The flying zombie's gas and diamonds are not dispatched here; it sends
				// TripleRewardsView at the end, while toolboxes are dispatched for every type.
				if (zombie.Data.Type != ZombieType.Fly)
					changeDiamondSignal.Dispatch (reward.RewardBonus);
				effect.SetText (reward.RewardBonus.ToString ());
				effect.SetIcon (IconName.Diamond);
				value.rewardValue = reward.RewardBonus;
				break;
			case RewardType.BlueBox:
				value.rewardType = RewardType.BlueBox;
				changeToolboxSignal.Dispatch (reward.RewardBonus);
				effect.SetText (reward.RewardBonus.ToString ());
				effect.SetIcon (IconName.ToolBox);
				value.rewardValue = reward.RewardBonus;
				break;
			}
			effect.StartAnimate ();
			if (zombie.Data.Type == ZombieType.Fly) {
				dispatcher.Dispatch(GameEvent.TripleRewardsView,value);
			}
		}

		public IEnumerator GenerateFlyZombie ()
		{
			while (true) {
				if (ServiceLocator.Get<SignalManager> ().playerData.OtherInfo.IsShowedFlyZombie) {
					// Once the flag is set, each cycle waits 10 seconds and then
					// FlyingZombieTimeAppear.
					yield return new WaitForSeconds(10f);
				} else {
					ServiceLocator.Get<SignalManager> ().playerData.OtherInfo.IsShowedFlyZombie = false;
					// The first wait takes LastIdleTime off the appear time, e.g. 60 and 15 give
					// 45 seconds.
					yield return new WaitForRealSeconds (zombieData.FlyingZombieTimeAppear - (int)ServiceLocator.Get<SignalManager> ().playerData.OtherInfo.LastIdleTime);
				}
				
				// The timer keeps running while spawning is stopped, moving on or fighting; that
				// cycle just creates no zombie.
				if (!isStopped  && !isMovingOn  && !battleGameBridge.IsFighting) {
					CreateFlyPig (flyPigData);
				}
				yield return new WaitForRealSeconds (zombieData.FlyingZombieTimeAppear);
				ServiceLocator.Get<SignalManager> ().playerData.OtherInfo.IsShowedFlyZombie = true;
			}
		}


		public IEnumerator GenerateWalker ()
		{
			// The flag tells OnKilledZombie whether this loop is still running; it is cleared only
			// when the loop exits at the cap.
			isWalkerGenerationStarted = true;
			while (totalWalkerOnScreen < zombieData.TotalWalkerOnScreen) {
				yield return new WaitForRealSeconds (UnityEngine.Random.Range (zombieData.WalkerTimeAppearMin, zombieData.WalkerTimeAppearMax));
				// The random wait still passes while stopped, but the spawn is skipped; the pick
				// uses the same cumulative roll as CreateOneZombie.
				if (!isStopped) {
					var randomSelect = UnityEngine.Random.value;
					float lastWalkerAppearRate = 0f;
					for (int i = 0; i < walkerData.Count; i++) {
						if (randomSelect < appearRate [i] && randomSelect >= lastWalkerAppearRate) {
							CreateWalker (walkerData [i]);
							totalWalkerOnScreen++;
							break;
						}
						lastWalkerAppearRate = appearRate [i];
					}
				}
			}
			isWalkerGenerationStarted = false;
		}


		private void CreateFlyPig (ZombieData data)
		{
			// Each spawn overwrites flyZombieObj and uses the RootView-tagged object as its
			// parent.
			flyZombieObj = ObjectPool.Spawn (ResourceConfig.ZombieFly);
			flyPig = flyZombieObj.GetComponent<IZombie> ();
			flyPig.Init (data, flyZombieObj, flyZRoot);
			routineRunner.StartCoroutine (RemoveFlyPig (flyZombieObj));
			zombiesOnScreen.Add (flyPig);
		}

		IEnumerator RemoveFlyPig (GameObject obj)
		{
			// The loop runs FlyingZombieTimeOnScreen + 1 one-second waits, e.g. 10 gives 11
			// seconds before the destroy.
			for (int time = 0; time <= zombieData.FlyingZombieTimeOnScreen; time++) {
				yield return new WaitForRealSeconds (1f);
			}
			GameObject.Destroy (flyZombieObj);
		}
        
		private void CreateWalker (ZombieData data)
		{
			GameObject walkerObj = null;
			// Only Fast, Slow and VerySlow have prefabs; any other name leaves walkerObj null, and
			// GetComponent then throws.
			if (data.Name == "Fast") {
				walkerObj = ObjectPool.Spawn (ResourceConfig.ZombieFast);
			} else if (data.Name == "Slow") {
				walkerObj = ObjectPool.Spawn (ResourceConfig.ZombieSlow);
			} else if (data.Name == "VerySlow") { 
				walkerObj = ObjectPool.Spawn (ResourceConfig.ZombieVerySlow);
			}
			IZombie walker = walkerObj.GetComponent<IZombie> ();
			walker.Init (data, walkerObj, zombieRoot.gameObject);
			zombiesOnScreen.Add (walker);
		}
	}
}
