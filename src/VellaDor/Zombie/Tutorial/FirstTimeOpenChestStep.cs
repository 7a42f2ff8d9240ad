/*
 * Drives a multi-stage tutorial that runs after the first chest opening. It covers room
 * management, then equipping a weapon, an active ability and a passive ability, and then moves on
 * to the first battle. Progress is kept in playerdata.Tutorial.FirstTimeOpenChestState (0 chest
 * shop, 1 weapon, 2 active ability, 3 passive ability, 4 waiting for battle), so a restart resumes
 * at the saved stage. Each stage shows a story, waits for its OnEndMission, then places blink
 * effects and listens for a dispatcher event. Handlers remove their own subscription, some only
 * once their condition holds. The blink objects are shared fields, spawned once and then
 * reparented and toggled between stages.
 */
namespace VellaDor.Zombie.Tutorial
{
    using UnityEngine;
	using System.Collections.Generic;
	using strange.extensions.dispatcher.eventdispatcher.api;
	using System.Collections;
	using VellaDor.Utils;
	using VellaDor.Zombie.UI;
	using System.Linq;
	
    public class FirstTimeOpenChestStep : MonoBehaviour
	{
		private IButton RoomManagermentButton;
		private GameObject RoomManagermentButtonBlink;	
		/// <summary>
		/// Holds one blink per unlocked room, filled in OnRoomManagermentButtonClick. Index i
		/// matches room i in RoomViewModelCollection, and the later reparenting and hiding loops
		/// rely on that.
		/// </summary>
		private List<GameObject> ItemSlotBlink = new List<GameObject>();
		private GameObject InventoryWeaponButtonBlink;
		private GameObject UseItemButtonBlink;
		private GameObject BackButtonBlink;
		private GameObject battleStartButtonBlink;
		private GameObject battleButtonBlink;
		private GameObject roofTopBlink;
		private IPlayerData playerdata;
		private IEventDispatcher dispatcher;
		/// <summary>
		/// Sets the persistent flag that makes GetFirstTimeOpenChestDelay exit at once on later
		/// starts.
		/// </summary>
		public void Finished() {
			ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowFirstTimeOpenChest = true;
		}

		/// <summary>
		/// playerdata must be set before the coroutine runs, because the stage switch and most
		/// handlers read it. The coroutine runs on the shared RoutineRunner, not on this component.
		/// </summary>
		public void Start() {
			playerdata = ServiceLocator.Get<IPlayerData> ();
			ServiceLocator.Get<RoutineRunner> ().StartCoroutine (GetFirstTimeOpenChestDelay ());
		}

		public TutorialStepName StepName { get { return TutorialStepName.FirstTimeOpenChest; } }

		private IEnumerator GetFirstTimeOpenChestDelay() {
			// Polls once per frame until the room map is showing, so no stage starts on another
			// screen.
			while (ServiceLocator.Get<GameGlobalState> ().currentState != GameState.RoomMap) {
				yield return null;
			}
			if (ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowFirstTimeOpenChest) {
				yield break;
			}
			// Resumes at the saved stage. States 1 to 3 all re-enter through the room-management
			// prompt, and OnOpenInventory later picks the story that matches the state. State 4
			// skips straight to waiting for the battle handoff, and any other value starts
			// nothing.
			switch (playerdata.Tutorial.FirstTimeOpenChestState) {
			case 0:
				GetFirstTimeOpenChestShopDelay ();
				break;
			case 1:
				FirstTimeOpenRoomInventory ();
				break;
			case 2:
				FirstTimeOpenRoomInventory ();
				break;
			case 3:
				FirstTimeOpenRoomInventory ();
				break;
			case 4:
				ServiceLocator.Get<RoutineRunner> ().StartCoroutine (WaitToBattle ());
				break;
			}
		}
		private void FirstTimeOpenRoomInventory() {
			// Removed here because this method is both the OnFirstTimeOpenChestShopFinish listener
			// and the direct resume path. A new delegate over the same instance method equals the
			// one added earlier under C# delegate equality.
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener((object)VellaDor.Zombie.Common.GameEvent.OnFirstTimeOpenChestShopFinish, new EmptyCallback(FirstTimeOpenRoomInventory));
			ServiceLocator.Get<RoutineRunner> ().StartCoroutine (WaitToStartOpenRoomInventory ());
		}

		private IEnumerator WaitToStartOpenRoomInventory() {
			while (ServiceLocator.Get<GameGlobalState> ().currentState != GameState.RoomMap) {
				yield return null;
			}
			// Shows the room-management story on the room map. When it ends,
			// OnEndRoomManagermentButtonMission adds the button blink and its listeners.
			ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeOpenRoomManagement);
			ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndRoomManagermentButtonMission;
		}
		private void OnRoomManagermentButtonClick() {
		
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener ((object)VellaDor.Zombie.Common.GameEvent.RoomUILevelUpState, new EmptyCallback (OnRoomManagermentButtonClick));
				// Only the initial state is promoted, so a resumed 2 or 3 is kept and the slot
				// blinks below go to the ability buttons. Example: with 3 unlocked rooms and state
				// 0, the state becomes 1 and three blinks are attached to btnWeapon of rooms 0, 1
				// and 2.
				if (playerdata.Tutorial.FirstTimeOpenChestState == 0) {
					playerdata.Tutorial.FirstTimeOpenChestState = 1;
				}
				RoomViewModelCollection roomCollection = ServiceLocator.Get<RoomViewModelCollection> ();
			for (int i = 0; i < playerdata.Detail.totalRoomIDUnlocked; i++) {
					GameObject effectItemBlink = ObjectPool.Spawn (TutorialResourceConfig.FXWeaponSlotButtonBlink);
					ItemSlotBlink.Add (effectItemBlink);
					if (playerdata.Tutorial.FirstTimeOpenChestState == 1){
					effectItemBlink.transform.parent = roomCollection [i].view.levelUpUI.btnWeapon.gameObject.transform;
					} else {
					effectItemBlink.transform.parent =  roomCollection [i].view.levelUpUI.btnAbility.gameObject.transform;
					}
				effectItemBlink.transform.localPosition = Vector3.zero;
			}
				// OnOpenInventory removes itself after one call, and OnChangeGameState adds it
				// back on re-entering LevelUp.
				ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object)VellaDor.Zombie.Common.GameEvent.OnOpenInventory, new EmptyCallback (OnOpenInventory));
		}

		private void OnOpenInventory() {
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener ((object)VellaDor.Zombie.Common.GameEvent.OnOpenInventory, new EmptyCallback (OnOpenInventory));
			// The three checks are exclusive by state value, and states outside 1 to 3 show
			// nothing. The ability tab made visible for the weapon story is hidden again when that
			// story ends.
			if (playerdata.Tutorial.FirstTimeOpenChestState == 1) {
				ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeEquipWeapon);
				ServiceLocator.Get<InventoryMediator> ().view.inventory.abilityTab.gameObject.SetActive (true);
				ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndFirstTimeEquipWeaponMisson;
			}
			if (playerdata.Tutorial.FirstTimeOpenChestState == 2) {
				ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeEquipActiveAbility);
				ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndFirstTimeEquipActiveAbilityMission;
			}
			if (playerdata.Tutorial.FirstTimeOpenChestState == 3) {
				ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeEquipPassiveAbility);
				ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndFirstTimeEquipPassiveAbilityMission;
			}
		}

	//Weapon
		private void OnEndFirstTimeEquipWeaponMisson(int hashCode) {
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndFirstTimeEquipWeaponMisson;
			// Spawns a blink on first use and otherwise reactivates it, so the same two blinks are
			// hidden and reused by later stages.
			if (InventoryWeaponButtonBlink == null) {
				InventoryWeaponButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXInvetoryWeaponButtonBlink);
			} else {
				InventoryWeaponButtonBlink.SetActive (true);
			}  
			if (UseItemButtonBlink == null) {
				UseItemButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXUseItemButtonBlink);
			} else {
				UseItemButtonBlink.SetActive (true);
			}
				// Selects tab 0 and hides the ability tab, so only the weapon list is reachable
				// during this stage.
				ServiceLocator.Get<InventoryMediator> ().view.inventory.toggleButtonGroup.SelectedIndex = 0;
				ServiceLocator.Get<InventoryMediator> ().view.inventory.abilityTab.gameObject.SetActive (false);
				// The blinks go on the weapon item named AlarmClock and on its use button.
				// localPosition is zeroed after each reparenting to centre the blink on its new
				// parent.
				var infor = ServiceLocator.Get<InventoryMediator> ().listWeaponItemView.Find ((e) => e.data.Name == "AlarmClock");
				var item = infor;
				InventoryWeaponButtonBlink.transform.parent = item.transform;
				InventoryWeaponButtonBlink.transform.localPosition = Vector3.zero;
				UseItemButtonBlink.transform.parent = item.btnUse.transform;
				UseItemButtonBlink.transform.localPosition = Vector3.zero;
				// OnEquipWeapon completes this stage through OnEquipWeaponFinish.
				ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object)VellaDor.Zombie.Common.GameEvent.OnEquipWeapon, new EventCallback (OnEquipWeaponFinish));
		}

		private void OnEquipWeaponFinish(IEvent PayLoad) {
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener ((object)VellaDor.Zombie.Common.GameEvent.OnEquipWeapon, new EventCallback (OnEquipWeaponFinish));
			// Saving 2 here means a restart from this point resumes at the active-ability stage.
			playerdata.Tutorial.FirstTimeOpenChestState = 2;
			InventoryWeaponButtonBlink.SetActive (false);
			UseItemButtonBlink.SetActive (false);
			ServiceLocator.Get<InventoryMediator> ().view.inventory.abilityTab.gameObject.SetActive (true);
			RoomViewModelCollection roomCollection = ServiceLocator.Get<RoomViewModelCollection> ();
			// ItemSlotBlink[i] belongs to room i, so each blink moves from that room's weapon
			// button to its ability button.
			for (int i = 0; i < ItemSlotBlink.Count; i++) {
				ItemSlotBlink [i].transform.parent =  roomCollection [i].view.levelUpUI.btnAbility.gameObject.transform;
				ItemSlotBlink [i].transform.localPosition = Vector3.zero;
			}
			ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeEquipActiveAbility);
			ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndFirstTimeEquipActiveAbilityMission;
		}
	
	//Active Ability
	
		private void OnEndFirstTimeEquipActiveAbilityMission(int hashCode) {
			// Set again because this is also reached straight from OnOpenInventory when resuming
			// at state 2.
			playerdata.Tutorial.FirstTimeOpenChestState = 2;
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndFirstTimeEquipActiveAbilityMission;
			// Index 1 selects the ability tab, where the Gust item is looked up.
			ServiceLocator.Get<InventoryMediator> ().view.inventory.toggleButtonGroup.SelectedIndex = 1;
			if (InventoryWeaponButtonBlink == null) {
				InventoryWeaponButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXInvetoryWeaponButtonBlink);
			} else {
				InventoryWeaponButtonBlink.SetActive (true);
			}
			if (UseItemButtonBlink == null) {
				UseItemButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXUseItemButtonBlink);
			} else {
				UseItemButtonBlink.SetActive (true);
			}
			var infor = ServiceLocator.Get<InventoryMediator> ().listAbilityItemView.Find ((e) => e.data.Name == "Gust");
			var item = infor;
			InventoryWeaponButtonBlink.transform.parent = item.transform;
			InventoryWeaponButtonBlink.transform.localPosition = Vector3.zero;
			UseItemButtonBlink.transform.parent = item.btnUse.transform;
			UseItemButtonBlink.transform.localPosition = Vector3.zero;
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object)VellaDor.Zombie.Common.GameEvent.OnEquipAbility, new EventCallback (OnEquipActiveAbility));
		}
		private void OnEquipActiveAbility(IEvent payLoad) {
			Debug.Log ((string)payLoad.data);
			// The payload data is the equipped ability's name. Picking a passive one shows a
			// corrective story and keeps this listener, so the player can retry with an active
			// ability.
			if (!ServiceLocator.Get<WeaponAndAbilityCollection>().FindByName((string)payLoad.data).isActiveAbility) {
				ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.EquipPassiveInstanceActiveAbility);
				ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndEquipPassiveInstanceActiveAbility;
			} else {
				ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener((object)VellaDor.Zombie.Common.GameEvent.OnEquipAbility, new EventCallback(OnEquipActiveAbility));
				InventoryWeaponButtonBlink.SetActive (false);
				UseItemButtonBlink.SetActive (false);
				// If no passive ability is equipped to a room yet (roomIdEquip is 0 for all), the
				// passive stage starts as state 3. Otherwise that stage is already met, and
				// control goes straight to OnEquipPassiveAbility, which advances to 4.
				if (!ServiceLocator.Get<WeaponAndAbilityCollection>().passiveAbilityCollection.data.Any(e => e.roomIdEquip !=0)) {
					playerdata.Tutorial.FirstTimeOpenChestState = 3;
					ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeEquipPassiveAbility);
					ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndFirstTimeEquipPassiveAbilityMission;
				} else {
					OnEquipPassiveAbility (payLoad);
				}
			}
		}

		private void OnEndEquipPassiveInstanceActiveAbility(int hashCode){
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndEquipPassiveInstanceActiveAbility;
			// Dispatches OnSwipe with 10f once the corrective story ends. The OnEquipAbility
			// listener stays in place for the next pick.
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch((object)VellaDor.Zombie.Common.GameEvent.OnSwipe, 10f);
		}
	
	//Passive Ability
	
		private void OnEndFirstTimeEquipPassiveAbilityMission(int hashCode) {
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch((object)VellaDor.Zombie.Common.GameEvent.OnSwipe, 10f);
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndFirstTimeEquipPassiveAbilityMission;
			if (InventoryWeaponButtonBlink != null) {
				InventoryWeaponButtonBlink.SetActive (true);
			} else {
				InventoryWeaponButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXInvetoryWeaponButtonBlink);
			}
			if (UseItemButtonBlink == null) {
				UseItemButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXUseItemButtonBlink);
			} else {
				UseItemButtonBlink.SetActive (true);
			}
			// Points the blinks at the MineralWater ability and its use button.
			var infor = ServiceLocator.Get<InventoryMediator> ().listAbilityItemView.Find ((e) => e.data.Name == "MineralWater");
			var item = infor;
			InventoryWeaponButtonBlink.transform.parent = item.transform;
			InventoryWeaponButtonBlink.transform.localPosition = Vector3.zero;
			UseItemButtonBlink.transform.parent = item.btnUse.transform;
			UseItemButtonBlink.transform.localPosition = Vector3.zero;
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object)VellaDor.Zombie.Common.GameEvent.OnEquipAbility, new EventCallback (OnEquipPassiveAbility));
		}
		private void OnEquipPassiveAbility(IEvent payLoad) {
			// Every ability equip fires this handler. It stays subscribed and returns until some
			// passive ability has a nonzero roomIdEquip.
			if (!ServiceLocator.Get<WeaponAndAbilityCollection>().passiveAbilityCollection.data.Any(e => e.roomIdEquip !=0)) {
				return;
			}
			// State 4 is saved before cleanup, so a restart only waits for the battle handoff. All
			// highlights are hidden, and the state-change listener that toggled the
			// room-management blink is dropped.
			playerdata.Tutorial.FirstTimeOpenChestState = 4;
			ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener((object)VellaDor.Zombie.Common.GameEvent.OnEquipAbility, new EventCallback(OnEquipPassiveAbility));
			RoomManagermentButtonBlink.SetActive (false);
			ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener((object)VellaDor.Zombie.Common.GameEvent.ChangeGameState, new EmptyCallback(OnChangeGameState));
			for (int i = 0; i < ItemSlotBlink.Count; i++) {
				ItemSlotBlink [i].SetActive (false);
			}
			InventoryWeaponButtonBlink.SetActive (false);
			UseItemButtonBlink.SetActive (false);
			ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.EquipMoreWeapon);
			ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndEquipMoreWeaponMission;
			// WaitToBattle runs alongside the EquipMoreWeapon story. It completes once the player
			// is back on the room map and hides the back-button blink that is added when that
			// story ends.
			ServiceLocator.Get<RoutineRunner> ().StartCoroutine (WaitToBattle ());
		}

		private void OnEndEquipMoreWeaponMission(int hashCode) {
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndEquipMoreWeaponMission;
			// Selects tab 0 and highlights the inventory back button.
			ServiceLocator.Get<InventoryMediator> ().view.inventory.toggleButtonGroup.SelectedIndex = 0;
			if (BackButtonBlink != null) {
				BackButtonBlink.SetActive (true);
			} else {
				BackButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXInventoryBackButtonBlink);
			}
			var item = ServiceLocator.Get<InventoryMediator> ().view.btnBack;
			BackButtonBlink.transform.parent = item.transform;
			BackButtonBlink.transform.localPosition = Vector3.zero;
		}
		
		/// <summary>
		/// Final stage: waits for the room map, hides the back-button blink if one exists, sets the
		/// done flag, then dispatches FirstTimeBattle.
		/// </summary>
		private IEnumerator WaitToBattle() {
			while (ServiceLocator.Get<GameGlobalState> ().currentState != GameState.RoomMap) {
				yield return null;
			}
			if (BackButtonBlink != null) {
				BackButtonBlink.SetActive (false);
			}
			Finished ();
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch((object)VellaDor.Zombie.Common.GameEvent.FirstTimeBattle);
		}
//Chestskin Shop
		private void GetFirstTimeOpenChestShopDelay() {
			ServiceLocator.Get<IGameStory> ().ShowStory (StoryName.FirstTimeOpenChestShop);
			ServiceLocator.Get<IGameStory> ().OnEndMission += OnEndFirstTimeOpenChestShopMission;
		}
		/// <summary>
		/// Starts the chest-shop sub-step, then waits for OnFirstTimeOpenChestShopFinish, which
		/// leads into FirstTimeOpenRoomInventory.
		/// </summary>
		private void OnEndFirstTimeOpenChestShopMission(int hashCode) {
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndFirstTimeOpenChestShopMission;
			FirstTimeOpenChestShopStep step = new FirstTimeOpenChestShopStep ();
			step.Start ();
			ServiceLocator.Get<SignalManager>().dispatcher.AddListener((object)VellaDor.Zombie.Common.GameEvent.OnFirstTimeOpenChestShopFinish, new EmptyCallback(FirstTimeOpenRoomInventory));
		}
		private IEnumerator WaitAfterOpenChestAfterBattle() {
			while (ServiceLocator.Get<GameGlobalState> ().currentState != GameState.RoomMap) {
				yield return null;
			}
			OnEndRoomManagermentButtonMission (0);
		}
//RoomManagerment 

	//First Step
		private void OnEndRoomManagermentButtonMission(int hashCode) {
			ServiceLocator.Get<IGameStory> ().OnEndMission -= OnEndRoomManagermentButtonMission;
			// The room-management button is the one ButtonController returns for
			// ButtonState.LevelUp. The circle blink sits at a small fixed offset from its centre.
			RoomManagermentButton = ServiceLocator.Get<ButtonController> ().GetButtonByStateName (ButtonState.LevelUp);
			RoomManagermentButtonBlink = ObjectPool.Spawn (TutorialResourceConfig.FXCircleButtonBlink);
			RoomManagermentButtonBlink.transform.SetParent (RoomManagermentButton.buttonObj.transform);
			RoomManagermentButtonBlink.transform.localPosition = new Vector3 (0.1f, -0.1f, 0f);
			// ChangeGameState keeps this blink visible only on the room map. RoomUILevelUpState
			// triggers OnRoomManagermentButtonClick.
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object)VellaDor.Zombie.Common.GameEvent.ChangeGameState, new EmptyCallback(OnChangeGameState));
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener ((object)VellaDor.Zombie.Common.GameEvent.RoomUILevelUpState, new EmptyCallback (OnRoomManagermentButtonClick));
		}

		private void OnChangeGameState() {
			// Stays subscribed until OnEquipPassiveAbility removes it. On each entry to LevelUp it
			// re-adds OnOpenInventory, guarded by HasListener so the handler is not registered
			// twice.
			if (ServiceLocator.Get<GameGlobalState>().currentState == GameState.LevelUp && !ServiceLocator.Get<SignalManager>().dispatcher.HasListener((object)VellaDor.Zombie.Common.GameEvent.OnOpenInventory, new EmptyCallback(OnOpenInventory))) {
				ServiceLocator.Get<SignalManager>().dispatcher.AddListener((object)VellaDor.Zombie.Common.GameEvent.OnOpenInventory, new EmptyCallback(OnOpenInventory));
			}
			if (ServiceLocator.Get<GameGlobalState>().currentState == GameState.RoomMap) {
				// The blink shows on the room map and is hidden in every other state.
				RoomManagermentButtonBlink.SetActive(true);
			} else {
				RoomManagermentButtonBlink.SetActive(false);
			}
		}		
	}


}
