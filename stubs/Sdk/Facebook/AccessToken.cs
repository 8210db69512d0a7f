// Stand-in for the Facebook SDK's AccessToken: there is a current token only while a user is logged in, which never happens here.
namespace Facebook.Unity
{
    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }
        public string UserId { get; private set; }
    }
}
