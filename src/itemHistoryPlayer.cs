using UnityEngine;

/// <summary>
/// One row of the player's own Tai Xiu history.
/// </summary>
public class itemHistoryPlayer : MonoBehaviour
{
    public UILabel lblPhien;
    public UILabel lblTime;
    public UILabel lblBet;
    public UILabel lblResult;

    public void ShowItemHistory(object[] data)
    {
        throw new System.NotImplementedException("Mini games and Tai Xiu");
    }
}
