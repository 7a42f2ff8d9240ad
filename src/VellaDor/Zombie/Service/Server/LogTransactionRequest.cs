/*
 * Defines an unauthenticated POST to log_purchase on the logging host, reporting one in-app
 * purchase with device details, IDs, price and diamond count packed into a single JSON string
 * field.
 */
using VellaDor.HTTP;
using VellaDor.Service;

namespace VellaDor.Zombie.Service.Server
{
    public class LogTransactionRespone : BaseResponse
    {
        public string status;
        public string from_ip;
    }

    public class LogTransactionRequest : BaseRequest<LogTransactionRespone, LogTransactionRequest>
    {
        private string logs;
        private string userId;
        private string packId;
        private string price;
        private string transId;
        private IAPProduct product;
        private string title;
        /// <summary>
        /// Argument order is title, product, packId, logs, userId, transId, price; all but product
        /// are strings, so a misordered call still compiles.
        /// </summary>
        public LogTransactionRequest(string title, IAPProduct product, string packId, string logs, string userId, string transId, string price)
        {
            this.userId = userId;
            this.logs = logs;
            this.packId = packId;
            this.transId = transId;
            this.price = price;
            this.logs = logs;
            this.product = product;
            this.title = title;
        }

        public override void BeforeSend()
        {
            // Builds a nested JSON object so all purchase details reach the server as one data
            // field; the OS is fixed as Android and the app version comes from NativePlatform.
            JSONObject log = new JSONObject();
            log.AddField("os", "Android");
            log.AddField("systemInfo", UnityEngine.SystemInfo.operatingSystem);
            log.AddField("deviceName", UnityEngine.SystemInfo.deviceName);
            log.AddField("deviceId", UnityEngine.SystemInfo.deviceUniqueIdentifier);
            log.AddField("appVersion", VellaDor.Utils.NativePlatform.Instance.GetAppVersion());
            log.AddField("packId", packId);
            log.AddField("userId", userId);
            log.AddField("transId", transId);
            log.AddField("price", price);
            // Reads product.coin at send time; a null product makes BeforeSend throw a
            // NullReferenceException here.
            log.AddField("diamondQuantity", product.coin);
            log.AddField("productTitle", title);

            // The object is turned into text and sent under data, the same field name
            // LogActionRequest uses.
            this.AddField("data", log.ToString());
        }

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
                return "log_purchase";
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
