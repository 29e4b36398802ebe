using UnityEngine;

/// <summary>
/// The slot machine's ranking panel (sub-operation 513).
/// </summary>
public class SlotRanking : MonoBehaviour
{
    public void loadItemsRank(object[][] listRank)
    {
        throw new System.NotImplementedException("Slot machine");
    }
}
