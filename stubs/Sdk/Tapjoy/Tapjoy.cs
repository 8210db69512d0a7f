// Stand-in for Tapjoy's Tapjoy class: connecting succeeds at once, but there are no offers, so the currency balance stays 0.
namespace TapjoyUnity
{
    public static class Tapjoy
    {
        public delegate void OnConnectSuccessHandler();
        public delegate void OnConnectFailureHandler();
        public delegate void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance);
        public delegate void OnGetCurrencyBalanceResponseFailureHandler(string error);

        public static event OnConnectSuccessHandler OnConnectSuccess;
        public static event OnConnectFailureHandler OnConnectFailure;
        public static event OnGetCurrencyBalanceResponseHandler OnGetCurrencyBalanceResponse;
        public static event OnGetCurrencyBalanceResponseFailureHandler OnGetCurrencyBalanceResponseFailure;

        private static int sBalance;

        public static bool IsConnected { get; private set; }

        /// <summary>
        /// Connects and raises OnConnectSuccess before returning, where the real SDK connects in
        /// the background and raises it later.
        /// </summary>
        public static void Connect()
        {
            IsConnected = true;
            if (OnConnectSuccess != null)
                OnConnectSuccess();
        }

        public static void GetCurrencyBalance()
        {
            if (!IsConnected)
            {
                if (OnGetCurrencyBalanceResponseFailure != null)
                    OnGetCurrencyBalanceResponseFailure("Tapjoy is not connected");
                return;
            }
            if (OnGetCurrencyBalanceResponse != null)
                OnGetCurrencyBalanceResponse(string.Empty, sBalance);
        }

        /// <summary>
        /// Raises no response event, and an amount above the balance is dropped without notice; the
        /// real SDK answers through spend-currency response events.
        /// </summary>
        public static void SpendCurrency(int amount)
        {
            if (amount > 0 && amount <= sBalance)
                sBalance -= amount;
        }
    }
}
