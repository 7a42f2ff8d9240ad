using System;
using System.Collections.Generic;
using VellaDor.HTTP;

namespace VellaDor.Zombie.Service.Server
{
	/// <summary>
	/// The player's saved progress as the server keeps it:
	/// {"message":{"data":{"info":{"Version":2,"LastTimePlayed":ticks},"Detail":{…},"OtherInfo":{…},
	/// "ExtraInfoForAnalytic":{…},"Bonus":{…},"Car":{…},"Tap":{…},"Tutorial":{…},"Rooms":[RoomData…],
	/// "WeaponAndAbility":[{"Name":…,"Cards":…,"Level":…,"roomIdEquip":…}…]}}}.
	/// The Set methods hand each part over; a part the server lacks comes back new.
	/// </summary>
	public class PlayerDataResponse : BaseResponse
	{
		public PlayerDataResponse()
		{
		}
		public string statusCode;
		public int code;
		public PlayerDataMessage message;

		/// <summary>
		/// Puts each saved room into the room view model with its ID, keeping the room's
		/// settings (Info) from the sheet. Rooms the server lacks keep their current data.
		/// </summary>
		public void ReAssignData(IPlayerData playerData, RoomViewModelCollection roomViewModels)
		{
			if (message.data.Rooms == null)
			{
				return;
			}
			foreach (RoomViewModel viewModel in roomViewModels)
			{
				RoomData saved = message.data.Rooms.Find(e => e.ID == viewModel.model.ID);
				if (saved != null)
				{
					saved.Info = viewModel.model.Info;
					viewModel.model = saved;
				}
			}
		}

		public PlayerDetail SetPlayerDetail()
		{
			return message.data.Detail ?? new PlayerDetail();
		}

		public PlayerOtherInformation SetPlayerOtherInformation()
		{
			return message.data.OtherInfo ?? new PlayerOtherInformation();
		}

		public ExtraInformationForAnalytic SetExtraInformationForAnalytic()
		{
			return message.data.ExtraInfoForAnalytic ?? new ExtraInformationForAnalytic();
		}

		public GlobalBonus SetBonus()
		{
			return message.data.Bonus ?? new GlobalBonus();
		}

		public Vehicle SetVehicle()
		{
			return message.data.Car ?? new Vehicle();
		}

		public TapBonus SetTapBonus()
		{
			return message.data.Tap ?? new TapBonus();
		}

		public TutorialProgression SetTutorial()
		{
			return message.data.Tutorial ?? new TutorialProgression();
		}

		/// <summary>
		/// Gives each saved weapon or ability its cards, level and room; names the game does not
		/// know are skipped.
		/// </summary>
		public void SetWeaponNAbilityData(IPlayerData playerData, WeaponAndAbilityCollection collection, RoomViewModelCollection roomViewModels)
		{
			if (message.data.WeaponAndAbility == null)
			{
				return;
			}
			foreach (WeaponAndAbilityState saved in message.data.WeaponAndAbility)
			{
				IWeaponAndAbility element = collection.FindByName(saved.Name);
				if (element != null)
				{
					element.Cards = saved.Cards;
					element.Level = saved.Level;
					element.roomIdEquip = saved.roomIdEquip;
				}
			}
		}
	}

	[Serializable]
	public class PlayerDataMessage
	{
		public PlayerDataContent data;
	}

	[Serializable]
	public class PlayerDataContent
	{
		public PlayerDataInfo info;
		public PlayerDetail Detail;
		public PlayerOtherInformation OtherInfo;
		public ExtraInformationForAnalytic ExtraInfoForAnalytic;
		public GlobalBonus Bonus;
		public Vehicle Car;
		public TapBonus Tap;
		public TutorialProgression Tutorial;
		public List<RoomData> Rooms;
		public List<WeaponAndAbilityState> WeaponAndAbility;
	}

	[Serializable]
	public class PlayerDataInfo
	{
		/// <summary>
		/// Save format version; below 2 the room attack bonuses are rebuilt on load.
		/// </summary>
		public int Version;
		/// <summary>
		/// Ticks of the last time the game was played, 0 if unknown.
		/// </summary>
		public long LastTimePlayed;
	}

	[Serializable]
	public class WeaponAndAbilityState
	{
		public string Name;
		public int Cards;
		public int Level;
		public int roomIdEquip;
	}
}
