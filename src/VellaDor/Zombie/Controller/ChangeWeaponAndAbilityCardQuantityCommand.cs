using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Adds cards to the weapon or ability of that name; an unknown name changes nothing. The first
	/// card makes the item level 1: an owned item is level 1 or more.
	/// </summary>
	public class ChangeWeaponAndAbilityCardQuantityCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData { get; set; }

		[Inject]
		public string name { get; set; }

		[Inject]
		public int quantity { get; set; }

		public override void Execute ()
		{
			IWeaponAndAbility item = weaponAndAbilityData.FindByName (name);
			if (item == null) {
				return;
			}
			item.Cards += quantity;
			if (item.Level == 0 && item.Cards > 0) {
				item.Level = 1;
			}
			dispatcher.Dispatch (GameEvent.OnCardQuantityChange, name);
		}
	}
}
