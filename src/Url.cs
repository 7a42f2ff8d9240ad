/// <summary>
/// Builds server request URLs by joining Constants.HOST with a path constant, and rebuilds the
/// string on every call. The two methods that take an account append it right after the path, with
/// nothing between and no escaping. The account must therefore already be URL-safe, and the path
/// constant must end where the account begins.
/// </summary>
public class Url
{
	public static string login ()
	{
		string url = Constants.HOST + Constants.SIGNIN;
		return url;
	}

	public static string checkVersion ()
	{
		string url = Constants.HOST + Constants.VERSION;
		return url;
	}

	public static string gameData (string account)
	{
		string url = Constants.HOST + Constants.GAMEDATA + account;
		return url;
	}

	public static string createAccount ()
	{
		string url = Constants.HOST + Constants.CREATEACCOUNT;
		return url;
	}

	public static string updateGameData ()
	{
		string url = Constants.HOST + Constants.UPDATEPLAYERDATA;
		return url;
	}

	public static string updateBonus ()
	{
		string url = Constants.HOST + Constants.UPDATEBONUS;
		return url;
	}

	public static string updateAccount ()
	{
		string url = Constants.HOST + Constants.UPDATEINFO;
		return url;
	}

	public static string updateCar ()
	{
		string url = Constants.HOST + Constants.UPDATECAR;
		return url;
	}

	public static string updateTap ()
	{
		string url = Constants.HOST + Constants.UPDATETAB;
		return url;
	}

	public static string updateRoom ()
	{
		string url = Constants.HOST + Constants.UPDATEROOM;
		return url;
	}

	public static string getRoomData (string account)
	{
		string url = Constants.HOST + Constants.ROOMDATA + account;
		return url;
	}
}
