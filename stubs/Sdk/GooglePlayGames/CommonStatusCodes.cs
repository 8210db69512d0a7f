// Stand-in for Google Play Games' CommonStatusCodes: the two success codes the game tests for and the failure this stand-in answers.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
        SuccessCached = -1,
        Success = 0,
        SignInRequired = 4
    }
}
