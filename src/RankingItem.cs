using UnityEngine;

/// <summary>
/// One row of the Up/Down money ranking.
/// </summary>
public class RankingItem : MonoBehaviour
{
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblBalance;

    public void SetContent(int rank, string displayName, long balance)
    {
        lblRank.text = rank.ToString();
        lblName.text = displayName;
        lblBalance.text = AppUtils.FormatMoney(balance);
    }
}
