using ExitGames.Client.Photon;

namespace Photon.LoadBalancing.KpServer.BaseMiniGame.Games
{
    /// <summary>
    /// A mini game as MiniGameManager and the lobby see it: its code (the key in
    /// MiniGameManager.Games), list order, icon, whether it can be opened, its replies and closing.
    /// </summary>
    public interface IGame
    {
        int Code { get; set; }
        int Sort { get; }
        bool Enable { get; }
        string Icon { get; }
        void OnOperationResponse(int subOperationCode, OperationResponse operationResponse);
        void OnCloseGame();
    }
}
