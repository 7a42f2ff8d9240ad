/*
 * Defines an unauthenticated GET to the UpdateGoogleSheet route with a fixed updateTime field, and
 * a response holding status code, code and message.
 */
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
    public class UpdateServerTimeResponse : BaseResponse
    {
        public string statusCode;
        public int code;
        public string message;
        public UpdateServerTimeResponse()
        {
        }
    }

    public class UpdateServerTime : BaseRequest<UpdateServerTimeResponse, UpdateServerTime>
    {
        public UpdateServerTime()
        {
        }

        public override void BeforeSend()
        {
            // Always sends the constant update; nothing in the request varies between calls.
            this.AddField ("updateTime","update");

        }

        protected override bool RequireAuthorization
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// The route is fixed and the constructor takes no arguments, so every instance sends the
        /// same request.
        /// </summary>
        public override string Route
        {
            get
            {
                return "UpdateGoogleSheet";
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
