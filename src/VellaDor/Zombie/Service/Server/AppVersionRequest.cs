/*
 * Defines a GET request for the latest app version on the android route, and its response, whose
 * nested message carries latestVersion.
 */
using System;
using System.ComponentModel;
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
    public class Message : BaseResponse
    {
        /// <summary>
        /// DefaultValue marks 1 as the default of latestVersion; whether it takes effect depends on
        /// the serializer settings.
        /// </summary>
        [DefaultValue(1d)]
        public float latestVersion;
    }

    public class AppVersionResponse : BaseResponse
    {
        public string statusCode;
        public int code;
        public Message message;
    }

    public class AppVersionRequest : BaseRequest<AppVersionResponse, AppVersionRequest>
	{
		public AppVersionRequest()
		{
		}

		public override void BeforeSend()
		{

		}

		public override string Route
		{
			get
			{
				string platform;

                    // The platform segment is fixed, so Route is always appVersion/android.
                    platform = "android";
				return String.Format("appVersion/{0}",platform);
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
}
