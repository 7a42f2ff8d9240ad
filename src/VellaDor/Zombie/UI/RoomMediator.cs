using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Mediator of one floor. Its buttons tap, level up, unlock and open the room info; while the
	/// room is unlocked it runs the revenue countdown. A room that collects by itself pays out at
	/// the end of each cycle; any other waits full until it is tapped.
	/// </summary>
	public class RoomMediator : EventMediator
	{
		[Inject]
		public RoomView view { get; set; }

		[Inject]
		public IPlayerData playerModel { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public TapSignal tapSignal { get; set; }

		[Inject]
		public CollectGasSignal collectGasSignal { get; set; }

		[Inject]
		public RoomLevelUpSignal roomLevelUpSignal { get; set; }

		[Inject]
		public RoomUnlockSignal roomUnlockSignal { get; set; }

		[Inject]
		public RoomRevenueCountdownFinishedSignal roomRevenueCountdownFinishedSignal { get; set; }

		public IRoomData roomModel;

		private bool isLevelUpState;

		public override void OnRegister ()
		{
			// CreateRoomCommand hands the room's data to the view before the view registers.
			roomModel = view.roomModel;
			view.roomMediator = this;

			view.roomUI.OnClick += OnTapRoom;
			view.btnLevelUp.OnClick += OnLevelUpClick;
			view.btnBuildFloor.OnClick += OnBuildFloorClick;
			view.buildFloorWithBluePrintUI.btnBluePrint.OnClick += OnBluePrintClick;
			view.levelUpUI.btnInfo.OnClick += OnInfoClick;
			view.levelUpUI.btnWeapon.OnClick += OnWeaponClick;
			view.levelUpUI.btnAbility.OnClick += OnAbilityClick;
			view.getOneBluePrintSignal.AddListener (OnGetOneBluePrint);

			dispatcher.AddListener (GameEvent.RoomUILevelUpState, OnLevelUpState);
			dispatcher.AddListener (GameEvent.RoomUINormalState, OnNormalState);
			dispatcher.AddListener (GameEvent.UpdateGas, OnUpdateGas);
			dispatcher.AddListener (GameEvent.MovingOnFinished, OnMovingOnFinished);
			dispatcher.AddListener (GameEvent.UnlockRoomSuccess, ShowLockedFloor);
			dispatcher.AddListener (GameEvent.OnUpgradeItemFinish, OnUpgradeItemFinish);

			if (roomModel == null) {
				return;
			}
			view.Init (roomModel);
			if (roomModel.IsUnlocked) {
				InitEventWhenUnlockRoomSuccess ();
			} else {
				view.GenerateBluePrintPart (roomModel);
				ShowLockedFloor ();
				OnUpdateGas ();
			}
		}

		public override void OnRemove ()
		{
			view.roomUI.OnClick -= OnTapRoom;
			view.btnLevelUp.OnClick -= OnLevelUpClick;
			view.btnBuildFloor.OnClick -= OnBuildFloorClick;
			view.buildFloorWithBluePrintUI.btnBluePrint.OnClick -= OnBluePrintClick;
			view.levelUpUI.btnInfo.OnClick -= OnInfoClick;
			view.levelUpUI.btnWeapon.OnClick -= OnWeaponClick;
			view.levelUpUI.btnAbility.OnClick -= OnAbilityClick;
			view.getOneBluePrintSignal.RemoveListener (OnGetOneBluePrint);
			dispatcher.RemoveListener (GameEvent.RoomUILevelUpState, OnLevelUpState);
			dispatcher.RemoveListener (GameEvent.RoomUINormalState, OnNormalState);
			dispatcher.RemoveListener (GameEvent.UpdateGas, OnUpdateGas);
			dispatcher.RemoveListener (GameEvent.MovingOnFinished, OnMovingOnFinished);
			dispatcher.RemoveListener (GameEvent.UnlockRoomSuccess, ShowLockedFloor);
			dispatcher.RemoveListener (GameEvent.OnUpgradeItemFinish, OnUpgradeItemFinish);
		}

		/// <summary>
		/// Shows the room as built: its floor sprite and effect, the state the room UI is in, the
		/// survivor and the revenue gathered so far.
		/// </summary>
		public void InitEventWhenUnlockRoomSuccess ()
		{
			view.UnlockRoom ();
			view.SetState (isLevelUpState ? RoomState.LevelUpState : RoomState.NormalState);
			view.ShowCharacter (true);
			view.FirstEnableSurvivorAnimation ();
			if (roomModel.BluePrint != null && roomModel.BluePrint.Data.Count > 0) {
				view.GenerateSmallBluePrintPart (roomModel);
			}
			view.SetGasProduction (ZombieMath.ConvertToWackyString (roomModel.CurrentRoomRevenue, 2));
			UpdateProgress ();
		}

		/// <summary>
		/// Plays the milestone effect of a level-up.
		/// </summary>
		public void showParticle ()
		{
			view.levelUpUI.particleProgressBar.SetActive (false);
			view.levelUpUI.particleProgressBar.SetActive (true);
		}

		void Update ()
		{
			if (roomModel == null || !roomModel.IsUnlocked || roomModel.TotalLoadingTime <= 0) {
				return;
			}
			// A manual room that is full waits for its collect.
			if (roomModel.AutoCollectProduction || roomModel.CurrentLoadingTime < roomModel.TotalLoadingTime) {
				roomModel.CurrentLoadingTime += Time.deltaTime;
				if (roomModel.CurrentLoadingTime >= roomModel.TotalLoadingTime) {
					roomRevenueCountdownFinishedSignal.Dispatch (this, roomModel);
					if (roomModel.AutoCollectProduction) {
						roomModel.CurrentLoadingTime -= roomModel.TotalLoadingTime;
						collectGasSignal.Dispatch (this, roomModel);
						view.SetGasProduction (ZombieMath.ConvertToWackyString (roomModel.RoomRevenue, 2));
					} else {
						roomModel.CurrentLoadingTime = roomModel.TotalLoadingTime;
					}
				}
			}
			UpdateProgress ();
		}

		void UpdateProgress ()
		{
			if (roomModel.TotalLoadingTime <= 0) {
				return;
			}
			view.UpdatePosgressBar (roomModel.CurrentLoadingTime / roomModel.TotalLoadingTime);
			view.ToggleFullRoomProgressBar (roomModel.TotalLoadingTime);
			view.normalUI.collectGas.SetActive (!roomModel.AutoCollectProduction && roomModel.CurrentRoomRevenue > 0);
		}

		void OnTapRoom ()
		{
			if (roomModel == null || !roomModel.IsUnlocked) {
				return;
			}
			RoomView.currentRoomView = view;
			tapSignal.Dispatch (this, roomModel);
			if (!roomModel.AutoCollectProduction && roomModel.CurrentRoomRevenue > 0) {
				collectGasSignal.Dispatch (this, roomModel);
				view.SetGasProduction (ZombieMath.ConvertToWackyString (roomModel.RoomRevenue, 2));
				UpdateProgress ();
			}
		}

		void OnLevelUpClick ()
		{
			RoomView.currentRoomView = view;
			roomLevelUpSignal.Dispatch (this, roomModel, true);
		}

		void OnBuildFloorClick ()
		{
			RoomView.currentRoomView = view;
			roomUnlockSignal.Dispatch (this, roomModel);
		}

		void OnBluePrintClick ()
		{
			RoomView.currentRoomView = view;
			VellaDor.Utils.ServiceLocator.Get<ToolBoxPopupMediator> ().ViewBluePrintWithRoomID (roomModel.Info.ID);
		}

		/// <summary>
		/// A part a box gave this room: a built floor's small blueprint is drawn again with it, a
		/// locked floor's blueprint (floors past 9 have one) opens it.
		/// </summary>
		void OnGetOneBluePrint (int part)
		{
			if (roomModel.IsUnlocked) {
				if (view.normalUI.bluePrintView != null) {
					Destroy (view.normalUI.bluePrintView.gameObject);
				}
				view.GenerateSmallBluePrintPart (roomModel);
			} else if (roomModel.Info.ID > 9) {
				view.buildFloorWithBluePrintUI.bluePrintPart.OpenPart (part, roomModel.Info.ID);
			}
		}

		void OnInfoClick ()
		{
			RoomView.currentRoomView = view;
			popupController.Open (GamePopup.RoomInfo);
		}

		/// <summary>
		/// The weapon and ability slots open the inventory for this room on their tab (0 weapons,
		/// 1 abilities).
		/// </summary>
		void OnWeaponClick ()
		{
			RoomView.currentRoomView = view;
			dispatcher.Dispatch (GameEvent.OnOpenInventory, 0);
		}

		void OnAbilityClick ()
		{
			RoomView.currentRoomView = view;
			dispatcher.Dispatch (GameEvent.OnOpenInventory, 1);
		}

		/// <summary>
		/// An upgraded item shows its new level in the slot that holds it.
		/// </summary>
		void OnUpgradeItemFinish ()
		{
			view.weaponUI.Init (view.weaponModel);
			view.abilityUI.Init (view.abilityModel);
		}

		void OnLevelUpState ()
		{
			isLevelUpState = true;
			if (roomModel != null && roomModel.IsUnlocked) {
				view.SetState (RoomState.LevelUpState);
				view.SetLevelUpView (roomModel);
			}
		}

		void OnNormalState ()
		{
			isLevelUpState = false;
			if (roomModel != null && roomModel.IsUnlocked) {
				view.SetState (RoomState.NormalState);
			}
		}

		/// <summary>
		/// Moving on left the room locked and hidden; the new town shows it to be built again.
		/// </summary>
		void OnMovingOnFinished ()
		{
			view.roomSprite.SetSprite (RoomView.FLOOR_NOT_READY_SPRITE);
			view.roomFx.SetActive (false);
			view.ShowCharacter (false);
			ShowLockedFloor ();
			OnUpdateGas ();
		}

		/// <summary>
		/// Floors are built in order (the unlocked rooms' count stands for the floors built): a locked
		/// floor offers its build button, floors above 9 their blueprint, only when it is the next to
		/// build; the floors above it show none until their turn.
		/// </summary>
		void ShowLockedFloor ()
		{
			if (roomModel == null || roomModel.IsUnlocked) {
				return;
			}
			if (roomModel.Info.ID > playerModel.Detail.totalRoomIDUnlocked + 1) {
				view.SetState (RoomState.LockedState);
			} else {
				view.SetState (roomModel.Info.ID > 9 ? RoomState.BluePrintState : RoomState.BuildFloorState);
			}
		}

		/// <summary>
		/// A locked floor's build button lights up while the gas covers its price.
		/// </summary>
		void OnUpdateGas ()
		{
			if (roomModel == null || roomModel.IsUnlocked) {
				return;
			}
			view.SetBuildFloorActiveState (playerModel.Detail.gas >= roomModel.UnlockCondition.BigPrice);
		}
	}
}
