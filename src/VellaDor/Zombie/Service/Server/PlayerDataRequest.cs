using VellaDor.HTTP;

namespace VellaDor.Zombie.Service.Server
{
	/// <summary>
	/// Fetches the progress the server keeps for a player (Constants.GAMEDATA route).
	/// </summary>
	public class PlayerDataRequest : BaseRequest<PlayerDataResponse, PlayerDataRequest>
	{
		private string userId;
		private string deviceID;

		public PlayerDataRequest (string userId, string deviceId)
		{
			this.userId = userId;
			this.deviceID = deviceId;
		}

		public override void BeforeSend ()
		{
			AddField ("deviceID", deviceID);
		}

		public override string Route {
			get {
				return Constants.GAMEDATA + userId;
			}
		}

		public override HTTPMethods Method {
			get {
				return HTTPMethods.GET;
			}
		}
	}
}
