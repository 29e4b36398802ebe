using UnityEngine;
using ExitGames.Client.Photon;

/// <summary>
/// The slot machine's bonus game: boxes the player opens for prizes.
/// </summary>
public class MiniSlotMachineManager : MonoBehaviour
{
    public static MiniSlotMachineManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void btShowMiniSlotMachine()
    {
        throw new System.NotImplementedException("Slot machine");
    }

    public void createMiniSlotMachine(OperationResponse operationResponse)
    {
        throw new System.NotImplementedException("Slot machine");
    }

    public void joinMiniSlotMachine(OperationResponse operationResponse)
    {
        throw new System.NotImplementedException("Slot machine");
    }

    public void openBoxMSM(OperationResponse operationResponse)
    {
        throw new System.NotImplementedException("Slot machine");
    }
}
