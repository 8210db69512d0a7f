// Stand-in for the Facebook SDK's result interfaces (IResult and the login, pay and token-refresh results).
namespace Facebook.Unity
{
    /// <summary>
    /// The SDK's IResult also has a ResultDictionary, which this stub lacks.
    /// </summary>
    public interface IResult
    {
        bool Cancelled { get; }
        string Error { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IPayResult : IResult
    {
    }

    public interface IAccessTokenRefreshResult : IResult
    {
    }

    internal class FacebookResult : ILoginResult, IPayResult, IAccessTokenRefreshResult
    {
        public bool Cancelled { get; private set; }
        public string Error { get; private set; }
        public string RawResult { get; private set; }

        public static FacebookResult MakeCancelled()
        {
            return new FacebookResult { Cancelled = true, RawResult = string.Empty };
        }

        public static FacebookResult MakeFailed(string error)
        {
            return new FacebookResult { Error = error, RawResult = string.Empty };
        }
    }
}
