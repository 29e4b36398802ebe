using System.Collections;
using Assets.Kp.BaseMiniGame.Games.SlotMachineCommon;
using UnityEngine;

/// <summary>
/// One reel of the slot machine: its column (idx) and its 7 tiles, of which rows 2 to 4 show.
/// </summary>
public class Line : MonoBehaviour
{
    // A reel spins SPIN_TIME seconds and each next reel STOP_GAP longer, so they stop left to right.
    const float SPIN_TIME = 1f;
    const float STOP_GAP = 0.2f;

    public int idx;
    public Tile[] _items;

    /// <summary>
    /// Spins the reel and stops it on SlotMachine.RolledItem[idx].
    /// </summary>
    public void onRollResponse()
    {
        StartCoroutine(Spin(SlotMachine.RolledItem[idx]));
    }

    /// <summary>
    /// Each frame the symbols move one tile down and a random one comes in at the top; at the stop
    /// the result, top to bottom, fills the visible rows, and the last reel shows the win.
    /// </summary>
    IEnumerator Spin(int[] result)
    {
        float stopTime = Time.time + SPIN_TIME + idx * STOP_GAP;
        while (Time.time < stopTime)
        {
            for (int j = _items.Length - 1; j > 0; j--)
            {
                _items[j].SetTileType(_items[j - 1].type);
            }
            _items[0].SetTileType(Random.Range(0, PayData.totalSymbols));
            yield return null;
        }
        for (int row = 0; row < result.Length; row++)
        {
            _items[row + 2].SetTileType(result[row]);
        }
        if (idx == SlotMachine.Instance.listLine.Count - 1)
        {
            SlotMachine.Instance.FindMatch();
        }
    }
}
