/*
 * Packs the player's state into four request fields when BeforeSend runs: the player id, the
 * player data and the rooms' models as JSON text, and the weapon and ability collection's own
 * JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VellaDor.HTTP;

namespace VellaDor.Zombie.Service.Server
{
    public class PlayerSynchronizeResponse : BaseResponse
    {
    }

    /// <summary>
    /// Uploads the player's progress (player data, room data and weapon cards) so it can be
    /// restored on another device.
    /// </summary>
    public class PlayerSynchronizeRequest : BaseRequest<PlayerSynchronizeResponse, PlayerSynchronizeRequest>
    {
        private IPlayerData playerData;
        private RoomViewModelCollection roomViewModels;
        private WeaponAndAbilityCollection weaponAndAbility;

        /// <summary>
        /// The three sources are only kept here and nothing is read from them until BeforeSend, so
        /// what is uploaded is their content at that moment.
        /// </summary>
        public PlayerSynchronizeRequest(IPlayerData playerData, RoomViewModelCollection roomViewModels, WeaponAndAbilityCollection weaponAndAbility)
        {
            this.playerData = playerData;
            this.roomViewModels = roomViewModels;
            this.weaponAndAbility = weaponAndAbility;
        }

        public override HTTPMethods Method
        {
            get
            {
                return HTTPMethods.POST;
            }
        }

        public override string Route
        {
            get
            {
                return "synchronize/updatePlayerData";
            }
        }

        public override void BeforeSend()
        {
            // Ignore skips any member that would loop back to an object already being written,
            // instead of Json.NET throwing on a self-referencing graph.
            var settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            // Only each view model's model is sent, not the view model itself; an empty collection
            // gives the JSON text [].
            var rooms = new List<IRoomData>();
            foreach (var room in roomViewModels)
            {
                rooms.Add(room.model);
            }
            AddField("userId", playerData.OtherInfo.PlayerID);
            AddField("player", JsonConvert.SerializeObject(playerData, settings));
            AddField("rooms", JsonConvert.SerializeObject(rooms, settings));
            // Weapons go through the collection's own ToJson rather than Json.NET, so their shape
            // follows that method.
            AddField("weapons", weaponAndAbility.ToJson().ToString());
        }
    }
}
