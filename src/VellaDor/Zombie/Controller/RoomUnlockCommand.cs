/*
 * Unlocks a room when the player can pay its gas price. For first-time unlocks it also needs the
 * required blueprints or the IsAbleToBuildWithBluePrint flag. On success it starts the unlock
 * coroutine, which charges the gas, plays and later recycles the building effect and initialises
 * the room's timers and revenue. It also updates the player's unlock counters and re-equips any
 * previous weapon or ability that no other room holds. A delayed coroutine plays a build sound
 * chosen by the unlock count. When either the blueprint check or the gas check fails, it plays an
 * error sound and dispatches NotEnoughGas.
 */
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller
{
    public class RoomUnlockCommand : Command
    {
        [Inject]
        public RoomMediator roomView { set; get; }

        [Inject]
        public IRoomData roomModel { set; get; }

        [Inject]
        public IPlayerData playerModel { set; get; }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { set; get; }

        [Inject]
        public RoomUnlockSuccessSignal roomUnlockSuccessSignal { set; get; }

        [Inject]
        public IRoutineRunner routine { set; get; }

        [Inject]
        public ChangeGasSignal changeGas { set; get; }

        [Inject]
        public EffectManager effectManager { set; get; }

        [Inject]
        public IWeaponAndAbilityCollection weaponAndAbilityData { set; get; }

        [Inject]
        public ChangeWeaponAndAblityCardQuantitySignal changeWeaponCardQuantity { set; get; }

        [Inject]
        public EquipWeaponAndAbilitySignal equipWeaponAndAbilitySignal { set; get; }

        public override void Execute()
        {
            // A lack of blueprints is reported with the same NotEnoughGas event as a lack of gas.
            if (roomView.roomModel.IsFirstTimeUnlocked && roomModel.UnlockCondition.BlueprintNumber > roomModel.BluePrint.TotalBluePrint && !roomModel.IsAbleToBuildWithBluePrint)
            {
                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ERRORCLICK);

                dispatcher.Dispatch(GameEvent.NotEnoughGas);

                return;
            }

            if (playerModel.Detail.gas >= roomModel.UnlockCondition.Price)
            {
                routine.StartCoroutine(UnlockRoom());

                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.CLICKROOM);

                // Capped at 9, so the "Room_" clip suffix built in EndBuildRoomSoundSFX never goes
                // above 9.
                if (playerModel.Detail.totalRoomUnderTenUnlocked < 9)
                    playerModel.Detail.totalRoomUnderTenUnlocked++;

                playerModel.Detail.roomIDUlockedCollection.Add(roomView.roomModel.Info.ID);

                // Keeps the highest unlock count ever reached, so it never drops when the current
                // count does.
                playerModel.Detail.maxTotalRoomUnlock = Mathf.Max(playerModel.Detail.maxTotalRoomUnlock, playerModel.Detail.totalRoomIDUnlocked);

                routine.StartCoroutine(EndBuildRoomSoundSFX());

                // Clearing IsFirstTimeUnlocked means the blueprint check at the top applies only
                // to the first unlock of rooms with ID 10 or more. For such rooms the blueprints
                // are also spent.
                if (roomView.roomModel.Info.ID >= 10 && roomView.roomModel.IsFirstTimeUnlocked)
                {
                    roomModel.BluePrint.Reset();
                    roomView.roomModel.IsFirstTimeUnlocked = false;
                }

                dispatcher.Dispatch(GameEvent.UnlockRoomSuccess);

                IWeaponAndAbility wn = weaponAndAbilityData.FindByName(roomView.roomModel.WeaponName);
                IWeaponAndAbility lwn = weaponAndAbilityData.FindByName(roomView.roomModel.LastWeaponName);
                IWeaponAndAbility an = weaponAndAbilityData.FindByName(roomView.roomModel.AbilityName);
                IWeaponAndAbility lan = weaponAndAbilityData.FindByName(roomView.roomModel.LastAbilityName);

                RoomView.currentRoomView = roomView.view;

                // tự động reset trang bị đã mua 
                if (wn == null && lwn != null && lwn.roomIdEquip == 0)
                {
                    equipWeaponAndAbilitySignal.Dispatch(lwn.Name, roomView.roomModel.ID);
                }

                if (an == null && lan != null && lan.roomIdEquip == 0)
                {
                    equipWeaponAndAbilitySignal.Dispatch(lan.Name, roomView.roomModel.ID);
                }

                // The previous names are cleared after the re-equip checks that read them, and the
                // attack bonuses go back to their neutral factor of 1.
                roomView.roomModel.LastWeaponName = "empty";
                roomView.roomModel.LastAbilityName = "empty";

                roomView.roomModel.AtkDmgBonus = 1.0f;
                roomView.roomModel.AtkSpeedBonus = 1.0f;
            }
            else
            {
                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ERRORCLICK);

                dispatcher.Dispatch(GameEvent.NotEnoughGas);
            }
        }

        IEnumerator EndBuildRoomSoundSFX()
        {
            yield return new WaitForRealSeconds(2f);

            // The counter is read after the 2-second wait, so the clip reflects its value at that
            // moment.
            ServiceLocator.Get<ISoundEngine>().PlaySFX("Room_" + playerModel.Detail.totalRoomUnderTenUnlocked);
        }

        IEnumerator UnlockRoom()
        {
            dispatcher.Dispatch(GameEvent.UpdateGas);

            // The gas is charged here rather than in Execute, because this coroutine runs only on
            // the success path.
            changeGas.Dispatch(-roomModel.UnlockCondition.Price, true);

            roomModel.IsUnlocked = true;

            // Only one unlock effect is tracked in the shared EffectManager field. Any still
            // active is hidden before a new one is spawned into it.
            if (effectManager.roomUnlockFX != null && effectManager.roomUnlockFX.activeInHierarchy)
                effectManager.roomUnlockFX.SetActive(false);

            effectManager.roomUnlockFX = ObjectPool.Spawn(ResourceConfig.FXRoomBuilding, roomView.transform);
            effectManager.roomUnlockFX.transform.localPosition = Vector3.zero;

            roomModel.IsUnlocked = true;
            roomModel.CurrentLoadingTime = 0;
            roomModel.CurrentRoomRevenue = 0;
            // A larger room bonus shortens the loading time, and the player factor scales it. For
            // example, base 10 with a room bonus of 2 and a player bonus of 1 gives 5.
            roomModel.TotalLoadingTime = roomModel.Info.BaseLoadingTime / roomModel.LoadingTimeBonus * playerModel.Bonus.LoadingTimeBonus;
            roomModel.RoomRevenue = ZombieMath.RoomRevenue(roomModel, playerModel);
            roomView.InitEventWhenUnlockRoomSuccess();

            // Listeners of the success signal receive the room after its timers, revenue and
            // events are set up.
            roomUnlockSuccessSignal.Dispatch(roomView, roomModel);

            yield return new WaitForSeconds(4);

            // Recycles whatever object the shared field holds once the wait ends.
            ObjectPool.Recycle(effectManager.roomUnlockFX);
        }
    }
}
