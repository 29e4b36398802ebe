using UnityEngine;

/// <summary>
/// One row of the slot machine's spin history.
/// </summary>
public class itemHistory : MonoBehaviour
{
    public UILabel lblPhien;
    public UILabel lblTime;
    public UILabel lblBet;
    public UILabel lblWin;

    /// <summary>
    /// data is { phien, time, bet, win }; a jackpot record gives the winner's name in place of the bet.
    /// </summary>
    public void ShowItemHistory(object[] data)
    {
        lblPhien.text = "#" + data[0];
        lblTime.text = (string)data[1];
        lblBet.text = data[2] is long ? AppUtils.FormatMoney((long)data[2]) : (string)data[2];
        lblWin.text = AppUtils.FormatMoney((long)data[3]);
    }
}
