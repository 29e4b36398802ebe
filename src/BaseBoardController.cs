using System.Collections.Generic;

/// <summary>
/// The card board the player sits at: its game and its players (PopupSetCard reads both).
/// </summary>
public class BaseBoardController
{
    public GameCode GameId { get; set; }
    public List<CPlayer> ListPlayers { get; set; } = new List<CPlayer>();
}
