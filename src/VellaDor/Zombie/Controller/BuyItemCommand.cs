/*
 * Runs once per purchase, with the item injected. A single buy checks the balance of the item's
 * currency and dispatches the matching change signal with the negated price; quick buy skips that
 * step. Next, non-diamond items other than OneBox are recorded as bought. The item's effect is
 * then applied by type, with room-level types going through ApplyToRoom, and BuyAnItemSuccess is
 * dispatched with the item.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Database.Google;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Pays for a shop item in its currency and applies it to the rooms it names (-1 for all) or
	/// to the player. Items not paid in diamonds are bought once; the shop drops them from its lists.
	/// </summary>
	public class BuyItemCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public TotalItemData totalItemData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }

		[Inject]
		public ChangeSurvivorSignal changeSurvivorSignal { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		[Inject]
		public ItemData item { get; set; }

		[Inject]
		public ChangeToolboxSignal changeToolboxSignal { get; set; }

		[Inject]
		public OpenChestSignal openChestSignal { get; set; }

		public override void Execute ()
		{
			// A quick buy charges the whole batch itself and drops the bought items from the shop's
			// lists afterwards; a single buy is refused when the balance falls short.
			if (!UIShopMediator.InQuickBuy) {
				// This compares BigDouble values, so an item costing exactly the balance goes
				// through. When the balance is short, only diamond items raise
				// OnDontEnoughDiamond; others just play the error click.
				if (Balance () < item.BigPrice) {
					ServiceLocator.Get<ISoundEngine> ().PlaySFX (SoundFxName.ERRORCLICK);
					if (item.paymentType == PaymentType.Diamond) {
						dispatcher.Dispatch (GameEvent.OnDontEnoughDiamond);
					}
					return;
				}
				switch (item.paymentType) {
				case PaymentType.Gas:
					changeGasSignal.Dispatch (-item.BigPrice, true);
					break;
				case PaymentType.Survivor:
					changeSurvivorSignal.Dispatch (-item.BigPrice);
					break;
				case PaymentType.Diamond:
					changeDiamondSignal.Dispatch (-item.BigPrice);
					break;
				}
			}

			// OneBox items stay out of the bought list even when not paid in diamonds, so they
			// remain on sale.
			if (item.paymentType != PaymentType.Diamond && item.ItemType != ItemType.OneBox) {
				playerData.Detail.boughtItemIDCollection.Add (item.ID);
			}

			switch (item.ItemType) {
			case ItemType.TapUpgrade:
				// The bonus multiplies, so two upgrades of 1.5 give 2.25 times the earlier bonus.
				playerData.Tap.ProfitBonus *= (float)item.ItemValue;
				break;
			case ItemType.SurvivorProductiveBonus:
				playerData.Bonus.SurvivorProfitBonus += (float)item.ItemValue;
				// The total is recomputed after the raw bonus changes, and every room's revenue
				// after that.
				playerData.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus (playerData);
				ZombieMath.ReCalculatedAllRoomRevenue (roomViewModels, playerData);
				break;
			case ItemType.Chest:
				// The free common chest starts its cooldown again.
				if (item.Description == "Common chest" && item.BigPrice == 0) {
					playerData.Detail.lastTimeGetFreeChest = AlleyDateTime.NowTicks ();
					dispatcher.Dispatch (GameEvent.OnGetFreeChest);
				}
				// The chest type comes from the description: text containing Common gives Common,
				// otherwise Rare, otherwise Legendary.
				openChestSignal.Dispatch (item.Description.Contains ("Common") ? ChestType.Common : item.Description.Contains ("Rare") ? ChestType.Rare : ChestType.Legendary, false);
				break;
			case ItemType.OneBox:
				changeToolboxSignal.Dispatch ((int)item.ItemValue);
				break;
			case ItemType.SpecialBluePrintBox:
				playerData.Detail.uniqueToolBox += (int)item.ItemValue;
				dispatcher.Dispatch (GameEvent.UpdateToolbox);
				break;
			case ItemType.CarUpgrade:
				// The distance bonus is set outright rather than added to, while the car level
				// rises by one.
				playerData.Car.DistanceBonus = item.ItemValue;
				playerData.Car.Level++;
				break;
			default:
				// Item types with no case above land here; ApplyToRoom leaves the room unchanged
				// for any type it does not handle.
				foreach (var room in roomViewModels) {
					if (item.RoomID.Contains (-1) || item.RoomID.Contains (room.model.ID)) {
						ApplyToRoom (room.model);
					}
				}
				break;
			}

			dispatcher.Dispatch (GameEvent.BuyAnItemSuccess, item);
		}

		/// <summary>
		/// Gas is the fallback for any payment type other than Survivor or Diamond.
		/// </summary>
		BigDouble Balance ()
		{
			switch (item.paymentType) {
			case PaymentType.Survivor:
				return playerData.Detail.survivor;
			case PaymentType.Diamond:
				return playerData.Detail.diamond;
			default:
				return playerData.Detail.gas;
			}
		}

		void ApplyToRoom (IRoomData room)
		{
			switch (item.ItemType) {
			case ItemType.AutoCollectProduction:
				room.AutoCollectProduction = true;
				break;
			case ItemType.RateDisplay:
				room.RateDisplay = true;
				break;
			case ItemType.ProfitBonus:
			case ItemType.LoadingTimeBonus:
				// Both bonus types take the same path: the room's profit bonus is worked out
				// first, then revenue and loading time are recomputed for the room.
				ZombieMath.GetRoomProfitBonus (playerData, totalItemData, room);
				room.RoomRevenue = ZombieMath.RoomRevenue (room, playerData);
				room.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime (room, playerData);
				break;
			}
		}
	}
}
