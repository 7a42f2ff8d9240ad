/*
 * Defines an unauthenticated GET request to the synchronize/ping route, and its response type,
 * which carries only a status string.
 */
using VellaDor.HTTP;

namespace VellaDor.HTTP
{
	public class PingRespone : BaseResponse
	{
		public string status;
	}

	public class PingRequest : BaseRequest<PingRespone,PingRequest>
	{
		public PingRequest()
		{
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

		public override string Route
		{
			get
			{
				return "synchronize/ping";
			}
		}

		public override void BeforeSend()
		{
		}


	}
}
