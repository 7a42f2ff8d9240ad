/*
 * Defines an unauthenticated GET to an external geolocation service and the response fields it
 * maps, such as IP, country, region, city and time zone.
 */
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
	public class GeoRespone : BaseResponse
    {
        public string ip;
        public string country_code;
        public string country_name;
        public string region_code;
        public string region_name;
        public string city;
        public string time_zone;

        /// <summary>
        /// Shows only ip and city; the country, region and time-zone fields are left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[GeoRequest: ip={0}, City={1}]", ip, city);
        }
    }

	public class GeoRequest : BaseRequest<GeoRespone,GeoRequest>
	{
		public GeoRequest()
		{
		}

        public override HTTPMethods Method
        {
            get
            {
                return HTTPMethods.GET;
            }
        }
		
        /// <summary>
        /// Uses the external service's root instead of the game server's default root, so this
        /// request does not reach the game server.
        /// </summary>
        protected override string CustomRoot
        {
            get
            {
				return "http://freegeoip.net/";
            }
        }

		public override string Route
		{
			get
			{
				return "json";
			}
		}

		protected override bool RequireAuthorization
		{
			get
			{
				return false;
			}
		}


        public override void BeforeSend()
        {
            
        }
    }
}
