using UnityEngine;

/// <summary>
/// The slot machine's jackpot history panel: opening it asks for the records (sub-operation 514).
/// </summary>
public class HistoryJPSlot : MonoBehaviour
{
    public UIGrid grid;
    public GameObject itemJackPot;

    void OnEnable()
    {
        SlotMachine.Instance.RequestPanel(514);
    }

    /// <summary>
    /// Records { phien, time, winner, jackpot }, each shown as an itemHistory row.
    /// </summary>
    public void loadItemsJackPot(object[][] listJpRecord)
    {
        Utils.cleanAllChilds(grid.gameObject);
        foreach (object[] record in listJpRecord)
        {
            NGUITools.AddChild(grid.gameObject, itemJackPot).GetComponent<itemHistory>().ShowItemHistory(record);
        }
        grid.Reposition();
    }
}
