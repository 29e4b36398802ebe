using UnityEngine;

/// <summary>
/// One round in the Tai Xiu strip of recent rounds; a click opens that round's detail.
/// </summary>
public class itemResultPhien : MonoBehaviour
{
    /// <summary>-1 until the item is given a round.</summary>
    public long idPhien = -1;
    public int xucXac1;
    public int xucXac2;
    public int xucXac3;
    public int index;

    public void OnClick()
    {
        TaiXiuBoardController.Instance.ShowPhienHistoryByPhienId(TaiXiuBoardController.Instance.curentTypeMoney, idPhien);
    }
}
