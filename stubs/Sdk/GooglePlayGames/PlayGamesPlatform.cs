// Stand-in for Google Play Games' PlayGamesPlatform: nobody ever signs in, so there is no user and no server auth code.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform sInstance;

        private PlayGamesClientConfiguration mConfiguration;

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            mConfiguration = configuration;
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                    sInstance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
                return sInstance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            sInstance = new PlayGamesPlatform(configuration);
        }

        /// <summary>
        /// Only returns the instance, unlike the plugin, which also makes this platform
        /// Social.Active.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public string GetUserId()
        {
            return string.Empty;
        }

        public string GetUserDisplayName()
        {
            return string.Empty;
        }

        public void GetServerAuthCode(Action<CommonStatusCodes, string> callback)
        {
            if (callback != null)
                callback(CommonStatusCodes.SignInRequired, null);
        }

        public void SignOut()
        {
        }
    }
}
