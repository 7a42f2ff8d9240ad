using System.Collections.Generic;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;
using Vellador.TypeOfPackExtension;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The sale offers of the two slots, read from the VariableShopOfferItem sheet. Slot 1 offers
	/// the starter pack (until it is bought), chest, diamond and full-blueprint packs; slot 2 offers
	/// weapon and blueprint packs. Sized packs are offered by the player's spend: nothing spent gets
	/// the Small ones, under 10 the Medium ones, else the Big ones.
	/// </summary>
	public class VariableShopData
	{
		/// <summary>
		/// Days a slot's offer lasts.
		/// </summary>
		public const double TIME_TO_REFRESH_SLOT_1 = 1.0;
		public const double TIME_TO_REFRESH_SLOT_2 = 0.5;

		const string SHEET = "VellaDor.Database.Google.VariableShopOfferItem";

		List<VariableShopOfferItemRawData> offers = new List<VariableShopOfferItemRawData> ();
		VariableShopOfferItemRawData slot1Data;
		VariableShopOfferItemRawData slot2Data;

		/// <summary>
		/// Loads the offers and gives every pack its sheet price until the store's price replaces it.
		/// </summary>
		public void Init ()
		{
			offers = new List<VariableShopOfferItemRawData> (Resources.Load<VariableShopOfferItem> (SHEET).dataArray);
			foreach (VariableShopOfferItemRawData offer in offers) {
				VariableShopStringValue.priveOfIAPPack [offer.TYPEOFPACK] = offer.Pricecost.ToString ();
			}
		}

		/// <summary>
		/// Draws a new offer for the slot and starts its bought count again. A weapon pack also draws
		/// the weapon (of the pack's rarity) and a full-blueprint pack the room it completes.
		/// </summary>
		public VariableShopOfferItemRawData GetNewSlotData (SlotView slotView)
		{
			IPlayerData playerData = ServiceLocator.Get<IPlayerData> ();
			bool isSlot1 = slotView is VariableShopSlot1View;
			IRoomData missingRoom = FindRoomMissingBluePrints ();
			string size = playerData.OtherInfo.totalMoneyUsed == 0 ? "Small" : playerData.OtherInfo.totalMoneyUsed < 10 ? "Medium" : "Big";

			List<VariableShopOfferItemRawData> candidates = offers.FindAll (e => {
				TypeOfPack type = e.TYPEOFPACK;
				if (type.IsStartedPack ()) {
					return isSlot1 && !playerData.OtherInfo.boughtStarterPack;
				}
				if (!type.ToString ().StartsWith (size)) {
					return false;
				}
				if (isSlot1) {
					return type.IsLegendaryChestPack () || type.IsRareChestPack () || type.IsDiamondPack () ||
					(type.IsFullBluePrintPack () && missingRoom != null);
				}
				return type.IsWeaponPack () || type.IsBluePrintPack ();
			});
			VariableShopOfferItemRawData data = candidates [Random.Range (0, candidates.Count)];

			if (isSlot1) {
				playerData.OtherInfo.slot1BoughtTime = 0;
				if (data.TYPEOFPACK.IsFullBluePrintPack ()) {
					playerData.OtherInfo.slot1RoomId = missingRoom.Info.ID;
				}
			} else {
				playerData.OtherInfo.slot2BoughtTime = 0;
				if (data.TYPEOFPACK.IsWeaponPack ()) {
					RarityType rarity = data.TYPEOFPACK.IsLegendarySpecificPack () ? RarityType.Legendary :
						data.TYPEOFPACK.IsRareSpecificPack () ? RarityType.Rare : RarityType.Common;
					List<WeaponData> weapons = ServiceLocator.Get<WeaponAndAbilityCollection> ().weaponCollection.data.FindAll (e => e.rarityType == rarity);
					playerData.OtherInfo.slot2WeaponName = weapons [Random.Range (0, weapons.Count)].Name;
				}
			}
			SetSlotData (data, slotView);
			return data;
		}

		/// <summary>
		/// The first locked room past the ninth whose blueprints are not all found yet.
		/// </summary>
		IRoomData FindRoomMissingBluePrints ()
		{
			RoomViewModel room = ServiceLocator.Get<SignalManager> ().roomViewModels.Find (e =>
				e.model.Info.ID > 9 && !e.model.IsUnlocked && !e.model.IsAbleToBuildWithBluePrint);
			return room == null ? null : room.model;
		}

		public VariableShopOfferItemRawData GetSlotDataByType (TypeOfPack type)
		{
			return offers.Find (e => e.TYPEOFPACK == type);
		}

		public void SetSlotData (VariableShopOfferItemRawData data, SlotView slotView)
		{
			if (slotView is VariableShopSlot1View) {
				slot1Data = data;
			} else {
				slot2Data = data;
			}
		}

		public VariableShopOfferItemRawData GetSlot1Data ()
		{
			return slot1Data;
		}

		public VariableShopOfferItemRawData GetSlot2Data ()
		{
			return slot2Data;
		}

		/// <summary>
		/// The packs sold for real money.
		/// </summary>
		public List<VariableShopOfferItemRawData> GetIAPListPack ()
		{
			return offers.FindAll (e => e.PRICETYPE == PriceType.Cash);
		}
	}
}
