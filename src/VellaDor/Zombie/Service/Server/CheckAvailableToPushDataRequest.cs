/*
 * Defines two unauthenticated server checks and their responses. CheckAvailableToPushDataRequest
 * puts the user and device IDs in the URL of a GET and gets back a boolean message, while
 * CheckTheHighestDataRequest posts user ID, device ID, level and gas as fields and gets back
 * isHighest and isError flags.
 */
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
    public class CheckAvailableToPushDataResponse : BaseResponse
    {
        public string statusCode;
        public int code;
        public bool message;
	}

	public class CheckAvailableToPushDataRequest : BaseRequest<CheckAvailableToPushDataResponse,CheckAvailableToPushDataRequest>
	{
		private string userId;
		private string deviceID;
		public CheckAvailableToPushDataRequest(string userId,string deviceId)
		{
			this.deviceID = deviceId;
			this.userId = userId;
		}

		public override void BeforeSend()
		{
		}

		public override string Route
		{
			get
			{
				// IDs are concatenated without escaping; for user u1 and device d9 the route is
				// checkAvailableToPushData/u1/d9, and a null ID leaves its segment empty.
				return "checkAvailableToPushData/" + userId + "/" + deviceID;
			}
		}

		protected override bool RequireAuthorization
		{
			get
			{
				return false;
			}
		}
		public override HTTPMethods Method
		{
			get
			{
				return HTTPMethods.GET;
			}
		}
	}

    /// <summary>
    /// Nested message of CheckTheHighestDataResponse, holding two independent flags.
    /// </summary>
    public class HighestDataMessage: BaseResponse
    {
        public bool isHighest;
        public bool isError;
    }

    public class CheckTheHighestDataResponse : BaseResponse
    {
        public string statusCode;
        public int code;
        public HighestDataMessage message { get; set; }
    }

    public class CheckTheHighestDataRequest : BaseRequest<CheckTheHighestDataResponse, CheckTheHighestDataRequest>
    {
        private string userId;
		private string deviceID;
        private string gas;
        private int level;
        public CheckTheHighestDataRequest(string userId, string deviceId, int level,string gas)
        {
			this.deviceID = deviceId;
            this.userId = userId;
            this.level = level;
            this.gas = gas;
        }

        /// <summary>
        /// Posts the four constructor values as form fields named userID, deviceID, level and gas,
        /// with level sent as an int.
        /// </summary>
        public override void BeforeSend()
        {
            this.AddField("userID", this.userId);
			this.AddField("deviceID", this.deviceID);
			this.AddField("level", this.level);
			this.AddField("gas", this.gas);
        }

        public override string Route
        {
            get
            {
                return "checkTheHighestData";
            }
        }

		protected override bool RequireAuthorization
		{
			get
			{
				return false;
			}
		}
		public override HTTPMethods Method
		{
			get
			{
				return HTTPMethods.POST;
			}
		}
	}
}
