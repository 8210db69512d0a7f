// Stand-in for Tapjoy's TJPlacement: a request succeeds but never brings content, so nothing is ready and nothing is shown.
namespace TapjoyUnity
{
    public class TJPlacement
    {
        public delegate void OnRequestSuccessHandler(TJPlacement placement);
        public delegate void OnRequestFailureHandler(TJPlacement placement, string error);
        public delegate void OnContentReadyHandler(TJPlacement placement);
        public delegate void OnContentShowHandler(TJPlacement placement);
        public delegate void OnContentDismissHandler(TJPlacement placement);

        public static event OnRequestSuccessHandler OnRequestSuccess;
        public static event OnRequestFailureHandler OnRequestFailure;
        public static event OnContentReadyHandler OnContentReady;
        public static event OnContentShowHandler OnContentShow;
        public static event OnContentDismissHandler OnContentDismiss;

        private string mEventName;

        private TJPlacement(string eventName)
        {
            mEventName = eventName;
        }

        public static TJPlacement CreatePlacement(string eventName)
        {
            return new TJPlacement(eventName);
        }

        public void RequestContent()
        {
            if (!Tapjoy.IsConnected)
            {
                if (OnRequestFailure != null)
                    OnRequestFailure(this, "Tapjoy is not connected");
                return;
            }
            // The request is answered, but there is never an offer, so OnContentReady is not raised.
            if (OnRequestSuccess != null)
                OnRequestSuccess(this);
        }

        public bool IsContentReady()
        {
            return false;
        }

        public void ShowContent()
        {
        }
    }
}
