namespace Assets.Kp.BaseMiniGame.Games.SlotMachineCommon
{
    /// <summary>A slot symbol: 0 .. PayData.totalSymbols - 1, as the server sends them.</summary>
    public enum TileType { }
}
