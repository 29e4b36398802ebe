using UnityEngine;

/// <summary>
/// The slot machine's ranking panel: opening it asks for the ranking (sub-operation 513).
/// </summary>
public class SlotRanking : MonoBehaviour
{
    public UIGrid grid;
    public GameObject itemRank;

    void OnEnable()
    {
        SlotMachine.Instance.RequestPanel(513);
    }

    /// <summary>
    /// Rows { display name, money }, from the first place down.
    /// </summary>
    public void loadItemsRank(object[][] listRank)
    {
        Utils.cleanAllChilds(grid.gameObject);
        for (int i = 0; i < listRank.Length; i++)
        {
            RankingItem item = NGUITools.AddChild(grid.gameObject, itemRank).GetComponent<RankingItem>();
            item.SetContent(i + 1, (string)listRank[i][0], (long)listRank[i][1]);
        }
        grid.Reposition();
    }
}
