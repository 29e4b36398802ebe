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

    public void OnJackPotMiniGameClick(GameCode code)
    {
        throw new System.NotImplementedException("Slot machine");
    }
}
