using UnityEngine;

/// <summary>
/// The slot machine's jackpot history panel (sub-operation 514).
/// </summary>
public class HistoryJPSlot : MonoBehaviour
{
    public void loadItemsJackPot(object[][] listJpRecord)
    {
        throw new System.NotImplementedException("Slot machine");
    }
}
