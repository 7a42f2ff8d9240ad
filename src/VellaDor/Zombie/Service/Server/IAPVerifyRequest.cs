/*
 * Defines an unauthenticated POST to verify-purchase/verifyPurchase that sends a store receipt
 * with product, price, currency and account details, and a response holding status, code and
 * message.
 */
using VellaDor.HTTP;

namespace VellaDor.Zombie.Service.Server
{
    public class IAPVerifyRespone : BaseResponse
    {
        public string status;
        public int code;
        public string message;
    }

    public class IAPVerifyRequest : BaseRequest<IAPVerifyRespone, IAPVerifyRequest>
    {
        private string platform;
        private string receipt;
        private string productID;
        private string packageValue;
        private string packagePrice;
        private string currencyCode;
        private string accountID;

        /// <summary>
        /// Parameter order is platform, receipt, productID, packageValue, packagePrice,
        /// currencyCode, accountID; packageValue and packagePrice are adjacent strings, so swapping
        /// them at a call site still compiles but sends the values under the wrong fields.
        /// </summary>
        public IAPVerifyRequest(string platform, string receipt, string productID, string packageValue, string packagePrice, string currencyCode, string accountID)
        {
            this.platform = platform;
            this.receipt = receipt;


            this.productID = productID;
            this.packagePrice = packagePrice;
            this.packageValue = packageValue;
            this.currencyCode = currencyCode;
            this.accountID = accountID;
        }

        public override HTTPMethods Method
        {
            get
            {
                return HTTPMethods.POST;
            }
        }

        public override string Route
        {
            get
            {
                return "verify-purchase/verifyPurchase";
            }
        }

        protected override bool RequireAuthorization
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sends each stored value as a field; the product ID goes under productId, with a
        /// lower-case d, while accountID keeps capital ID.
        /// </summary>
        public override void BeforeSend()
        {
            AddField("platform", platform);
            AddField("receipt", receipt);
            AddField("productId", productID);
            AddField("packageValue", packageValue);
            AddField("packagePrice", packagePrice);
            AddField("currencyCode", currencyCode);
            AddField("accountID", accountID);

        }
    }
}
