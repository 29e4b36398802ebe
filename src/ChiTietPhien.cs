using UnityEngine;

/// <summary>
/// The detail of one Tai Xiu round: its dice and the Tai and Xiu bets (ItemChiTietPhien rows).
/// </summary>
public class ChiTietPhien : MonoBehaviour
{
    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }

    public void ShowData(object[] data, int index)
    {
        throw new System.NotImplementedException("Mini games and Tai Xiu");
    }
}
