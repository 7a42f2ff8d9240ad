using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Equips the weapon or ability of that name in the room of that ID. It leaves the room it was
	/// in before, and the item the room held before goes back to no room; then the game saves.
	/// </summary>
	public class EquipWeaponAndAbilityCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public PauseSignal pauseSignal { get; set; }

		[Inject]
		public string name { get; set; }

		[Inject]
		public int roomId { get; set; }

		public override void Execute ()
		{
			IWeaponAndAbility item = weaponAndAbilityData.FindByName (name);
			RoomViewModel room = roomViewModels.Find (e => e.model.ID == roomId);
			if (item == null || room == null) {
				return;
			}

			if (item.roomIdEquip != 0 && item.roomIdEquip != roomId) {
				RoomViewModel oldRoom = roomViewModels.Find (e => e.model.ID == item.roomIdEquip);
				if (oldRoom != null && oldRoom.view != null) {
					if (item.isWeapon) {
						oldRoom.view.RemoveWeapon ();
					} else {
						oldRoom.view.RemoveAbility ();
					}
				}
			}

			IWeaponAndAbility previous = weaponAndAbilityData.FindByName (item.isWeapon ? room.model.WeaponName : room.model.AbilityName);
			if (previous != null && previous != item) {
				previous.roomIdEquip = 0;
			}

			item.roomIdEquip = roomId;
			if (item.isWeapon) {
				room.model.WeaponName = item.Name;
				if (room.view != null) {
					room.view.EquipWeapon (item);
				}
				dispatcher.Dispatch (GameEvent.OnEquipWeapon, name);
			} else {
				room.model.AbilityName = item.Name;
				if (room.view != null) {
					room.view.EquipAbility (item);
				}
				dispatcher.Dispatch (GameEvent.OnEquipAbility, name);
			}
			pauseSignal.Dispatch ();
		}
	}
}
