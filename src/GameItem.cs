using UnityEngine;
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;

/// <summary>
/// One game in the lobby's lists: its name and icon; a click runs the callback it was given.
/// </summary>
public class GameItem : MonoBehaviour
{
    public UILabel lblName;
    public UISprite sprIcon;
    /// <summary>True for the small items of the in-board mini game list ("GMiniInBoard").</summary>
    public bool isMiniInBoard;

    private EndCallback callback;

    public void init(CGame game, GameCode gameId, EndCallback callback)
    {
        string name = string.IsNullOrEmpty(game.Name) ? AppUtils.GetGameName(gameId) : game.Name;
        SetContent(name, "icon_game_" + gameId.ToString().ToLower(), callback);
    }

    public void init(IGame game, EndCallback callback, bool miniInBoard = false)
    {
        isMiniInBoard = miniInBoard;
        SetContent(AppUtils.GetGameName((GameCode)game.Code), game.Icon, callback);
    }

    void SetContent(string name, string icon, EndCallback callback)
    {
        this.callback = callback;
        lblName.text = name;
        sprIcon.spriteName = icon;
    }

    public void OnClick()
    {
        if (callback != null)
            callback();
    }
}
