using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Pays for a shop item in its currency and applies it to the rooms it names (-1 for all) or
	/// to the player. Items not paid in diamonds are bought once and leave the shop.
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

		public override void Execute ()
		{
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

			if (item.paymentType != PaymentType.Diamond) {
				playerData.Detail.boughtItemIDCollection.Add (item.ID);
				totalItemData.GasItemCollection.Remove (item);
				totalItemData.SurvivorItemCollection.Remove (item);
			}

			switch (item.ItemType) {
			case ItemType.TapUpgrade:
				playerData.Tap.ProfitBonus *= (float)item.ItemValue;
				break;
			case ItemType.SurvivorProductiveBonus:
				playerData.Bonus.SurvivorProfitBonus *= (float)item.ItemValue;
				playerData.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus (playerData);
				ZombieMath.ReCalculatedAllRoomRevenue (roomViewModels, playerData);
				break;
			default:
				foreach (var room in roomViewModels) {
					if (item.RoomID.Contains (-1) || item.RoomID.Contains (room.model.ID)) {
						ApplyToRoom (room.model);
					}
				}
				break;
			}

			dispatcher.Dispatch (GameEvent.BuyAnItemSuccess, item);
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
				ZombieMath.GetRoomProfitBonus (playerData, totalItemData, room);
				room.RoomRevenue = ZombieMath.RoomRevenue (room, playerData);
				room.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime (room, playerData);
				break;
			}
		}
	}
}
