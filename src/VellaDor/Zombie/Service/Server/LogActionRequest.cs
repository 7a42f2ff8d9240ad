/*
 * Defines an unauthenticated POST to log_action on a separate logging host, carrying a JSON batch
 * of action log entries in one data field.
 */
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
    public class LogActionResponse : BaseResponse
    {

        public string status;
    }

    public class LogActionRequest : BaseRequest<LogActionResponse, LogActionRequest>
    {
        /// <summary>
        /// Already-serialized JSON text; LogActionService passes a serialized list of
        /// LogActionData.
        /// </summary>
        public string logData;
        public LogActionRequest(string logData)
        {
            this.logData = logData;
        }

        public override void BeforeSend()
        {
            this.AddField("data",logData);
        }
        /// <summary>
        /// Sends to a fixed host and port instead of the default server root.
        /// </summary>
        protected override string CustomRoot
        {
            get
            {
                return "http://203.0.113.10:3113/";
            }
        }
        public override string Route
        {
            get
            {
                return "log_action";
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
