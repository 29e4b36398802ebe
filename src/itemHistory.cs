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

    public void ShowItemHistory(object[] data)
    {
        throw new System.NotImplementedException("Slot machine");
    }
}
