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

    /// <summary>
    /// A row of the player history reply (405): { round id (long), time (string), side (BetType),
    /// bet (long), won (long) }.
    /// </summary>
    public void ShowItemHistory(object[] data)
    {
        lblPhien.text = "#" + (long)data[0];
        lblTime.text = (string)data[1];
        lblBet.text = ((BetType)data[2] == BetType.TAI ? "Tài " : "Xỉu ") + AppUtils.FormatMoney((long)data[3]);
        lblResult.text = AppUtils.FormatMoney((long)data[4]);
    }
}
