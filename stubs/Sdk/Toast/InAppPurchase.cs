// Stand-in for Toast IAP's InAppPurchase: every purchase answers unpaid, unless a test's own call has turned on SetTestPaid.
using System.Globalization;

namespace Toast.IAP
{
    public delegate void InAppPurchaseCallback(Result result, object data);

    public static class InAppPurchase
    {
        private static bool sTestPaid;
        private static int sPaymentCount;
        private static string sUserId;

        public static void Init()
        {
        }

        public static void RegisterUserId(string userId)
        {
            sUserId = userId;
        }

        /// <summary>
        /// Test hook, off by default; nothing in the game or the host calls it. While on, purchases
        /// answer paid with a made-up payment number and token.
        /// </summary>
        public static void SetTestPaid(bool paid)
        {
            sTestPaid = paid;
        }

        public static void AsyncRequestPurchase(long itemSeq, InAppPurchaseCallback callback)
        {
            if (callback == null)
                return;
            if (!sTestPaid)
            {
                callback(new Result(Result.NotPaid, "Purchase not paid"), null);
                return;
            }
            sPaymentCount++;
            string data = string.Format(CultureInfo.InvariantCulture,
                "{{\"paymentSeq\":\"TEST-{0}\",\"purchaseToken\":\"TEST-TOKEN-{0}\",\"itemSeq\":{1}}}",
                sPaymentCount, itemSeq);
            callback(new Result(Result.Success, "Success"), data);
        }
    }
}
