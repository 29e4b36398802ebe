/*
 * Plain data holder for one board's id, player capacity, current player count, bet and status.
 */
using UnityEngine;

public class BoardData
{
    public int Id { get; set; }
    public int MaxPlayer { get; set; }
    public int NumPlayer { get; set; }
    public int Bet { get; set; }
    public BoardStatus Status { get; set; }
}
