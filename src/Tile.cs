using System.Collections;
using UnityEngine;

/// <summary>
/// One symbol cell of a reel: its symbol sprite, and a highlight shown while it is on a winning line.
/// </summary>
public class Tile : MonoBehaviour
{
    public float height;
    public int idx;
    public int type;
    public Line lineScript;
    public SlotMachine slotMachine;
    public UISprite sprite;
    public GameObject choice;

    public void SetTileType(int type)
    {
        this.type = type;
        sprite.spriteName = "slot_symbol_" + type;
    }

    /// <summary>
    /// Lights the tile for duration seconds, so the winning lines flash one after another.
    /// </summary>
    public void ShowChoice(float duration)
    {
        choice.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(HideChoice(duration));
    }

    IEnumerator HideChoice(float duration)
    {
        yield return new WaitForSeconds(duration);
        choice.SetActive(false);
    }

    public void UnSetChoice()
    {
        choice.SetActive(false);
    }
}
