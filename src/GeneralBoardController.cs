using UnityEngine;

/// <summary>
/// The main menu's mini-game panels; opens a mini game's jackpot history.
/// </summary>
public class GeneralBoardController : MonoBehaviour
{
    public static GeneralBoardController instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Only the slot machine keeps a jackpot history; its panel asks for the records as it opens.
    /// </summary>
    public void OnJackPotMiniGameClick(GameCode code)
    {
        if (code == GameCode.SLOT_MACHINE)
        {
            SlotMachine.Instance.historyJackPot.gameObject.SetActive(true);
        }
    }
}
