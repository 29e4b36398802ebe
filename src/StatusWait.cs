namespace Assets.Kp.GameTaiXiu
{
    /// <summary>Board state of a Tai Xiu round, as the server sends it in key 2 of a board update.</summary>
    public enum StatusWait { }
}
