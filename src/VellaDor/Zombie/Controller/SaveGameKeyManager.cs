/*
 * Key and file-name strings for saved data, held as constants. C# copies a const value into each
 * caller when it compiles, so a change made here takes effect only after the code that reads it is
 * rebuilt.
 */
namespace VellaDor.Zombie.Controller
{
    public static class SaveGameKeyManager
    {
        #region Identifier properties

        public const string VERSION_TWO_DATA = "version2_data";
        public const string ROOM_DATA = "RoomData";
        public const string PLAYER_DATA_FILE = "data.alley";
        /// <summary>
        /// Several keys reuse the PLAYER_DATA_FILE name with a different tag after it; for example,
        /// PLAYER_DATA ends in tag=PL and LAST_TIME_PLAYED in tag=LTP. Each full string is a
        /// separate key.
        /// </summary>
        public const string PLAYER_DATA = "data.alley?tag=PL";
        /// <summary>
        /// The three flatbuffers names begin with a slash, unlike the other names, so the two kinds
        /// are not interchangeable.
        /// </summary>
        public const string PLAYER_DATA_FLATBUFFERS = "/playerdata.flatbuffers";
        public const string ROOM_DATA_FLATBUFFERS = "/roomdata.flatbuffers";
        public const string WEAPON_AND_ABILITY_DATA_FLATBUFFERS = "/weaponandability.flatbuffers";
        public const string TUTORIAL_STEP = "data.alley?tag=T_T_S";
        public const string TUTORIAL_STEP_SURVIVOR = "data.alley?tag=T_T_S_SU";
        public const string LAST_TIME_PLAYED = "data.alley?tag=LTP";
        public const string ALREADY_OPENED_GAME = "data.alley?tag=AOG";
        public const string BUTTON_ENABLE = "data.alley?tag=BTN_EN";
        public const string SERVER_DATA = "serverData.alley?tag=server";

        public const string ROOM_FILE = "Room";

        /// <summary>
        /// Renaming any of these strings changes the key itself, so data held under the old string
        /// is no longer found through it.
        /// </summary>
        public const string PUSH_DATA_DONE = "PushDataDone";
        public const string ACCEPT_PUSH_DATA_TO_SERVER = "CanPushDataToServer";
        public const string FORCE_PUSH_DATA_TO_SERVER = "ForcePushDataToServer";
        public const string ALLOW_USING_SERVER_DATA = "AllowUsingServerData";

        public const string FIRST_TIME_LOGIN_TO_GAMECENTER = "FirstTimeLoginToGameCenter";

        public const string POST_PROCESS_DATA = "post_process_data";

        public const string TUTORIAL_BLUEPRINT = "TUTORIAL_BLUEPRINT";

        public const string FIRST_BATTLE = "first_battle";

        public const string FIRST_LOAD_FLATBUFFERS = "FirstLoadFlatBuffers";
        public const string VERIFIED_BLUEPRINT = "blueprint_verified";
        public const string PLAYER_LEVEL = "player_level";
        public const string PLAYER_GAS = "player_gas";
        public const string SEND_DEVICE_INFO = "send_device_info";
        public const string GAME_CENTER_ID = "game_center_id";

        #endregion
    }
}
