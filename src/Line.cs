using UnityEngine;

/// <summary>
/// One reel of the slot machine: its column (idx) and its 7 tiles, of which rows 2 to 4 show.
/// </summary>
public class Line : MonoBehaviour
{
    public int idx;
    public Tile[] _items;

    /// <summary>
    /// Spins the reel and stops it on SlotMachine.RolledItem[idx].
    /// </summary>
    public void onRollResponse()
    {
        throw new System.NotImplementedException("Slot machine");
    }
}
