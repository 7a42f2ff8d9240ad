/*
 * Holds the server base address and the relative endpoint paths for sign-in, version checks and
 * player, room and bonus synchronization, all as public static strings.
 */
using UnityEngine;


public class Constants
{
    public Constants()
    {
    }
    /// <summary>
    /// HOST ends with a slash and none of the paths below starts with one, so HOST + SIGNIN gives a
    /// URL with a single separator.
    /// </summary>
    public static string HOST = "http://203.0.113.10:8081/";
    public static string SIGNIN = "signin/";
    public static string VERSION = "synchronize/gameversion/";
    public static string GAMEDATA = "synchronize/getPlayerData/";
    public static string CREATEACCOUNT = "synchronize/createAccount/";
    public static string UPDATEPLAYERDATA = "synchronize/updatePlayerData/";
    public static string UPDATEBONUS = "synchronize/updateBonus/";
    public static string UPDATEINFO = "synchronize/updateOtherInfor/";
    public static string UPDATECAR = "synchronize/updateCar/";
    public static string UPDATETAB = "synchronize/updateTap/";
    public static string UPDATEROOM = "synchronize/updateRoom/";
    public static string ROOMDATA = "synchronize/getRoomData/";
    /// <summary>
    /// ROOMID has no trailing slash, unlike every other path in this class.
    /// </summary>
    public static string ROOMID = "roomid";

}
