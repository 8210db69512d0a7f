// Stand-in for Google Play Games' BasicApi.SavedGame namespace: GameManager imports it but uses nothing from it, so it holds one empty type.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient
    {
    }
}
