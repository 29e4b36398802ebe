using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;

/// <summary>
/// The slot machine's bonus game: boxes the player opens for prizes while SlotMachine.solanmoMSM
/// opens are left, SlotMachine.tongThuong summing what they gave. After the last one the slot
/// machine is joined again, which brings its main board back.
/// </summary>
public class MiniSlotMachineManager : MonoBehaviour
{
    public static MiniSlotMachineManager Instance;

    public UILabel lblSoLanMo;
    public UILabel lblTongThuong;
    // Each box's prize label, empty while the box is closed; box i's button calls openBox(i).
    public UILabel[] boxes;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Asks the server to create the bonus game (490).
    /// </summary>
    public void btShowMiniSlotMachine()
    {
        MiniGameManager.SendMessage(new Dictionary<byte, object> {
            { (byte)102, SlotMachine.Instance.Code },
            { (byte)103, 490 } });
    }

    /// <summary>
    /// The bonus game was created: the boxes closed, the opens that the roll won.
    /// </summary>
    public void createMiniSlotMachine(OperationResponse operationResponse)
    {
        ShowBoard();
    }

    /// <summary>
    /// Joined with a bonus pending: the opens left under key 18 and the sum won so far under 19,
    /// as the roll reply gives them.
    /// </summary>
    public void joinMiniSlotMachine(OperationResponse operationResponse)
    {
        SlotMachine.Instance.solanmoMSM = (int)operationResponse[(byte)18];
        SlotMachine.Instance.tongThuong = (long)operationResponse[(byte)19];
        ShowBoard();
    }

    /// <summary>
    /// Opens a closed box while opens are left: 491 with the box under key 1.
    /// </summary>
    public void openBox(int index)
    {
        if (SlotMachine.Instance.solanmoMSM <= 0 || boxes[index].text != string.Empty)
            return;
        MiniGameManager.SendMessage(new Dictionary<byte, object> {
            { (byte)102, SlotMachine.Instance.Code },
            { (byte)103, 491 },
            { (byte)1, index } });
    }

    /// <summary>
    /// A box opened: key 1 the box, key 2 its prize.
    /// </summary>
    public void openBoxMSM(OperationResponse operationResponse)
    {
        SlotMachine slot = SlotMachine.Instance;
        long prize = (long)operationResponse[(byte)2];
        boxes[(int)operationResponse[(byte)1]].text = AppUtils.FormatMoney(prize);
        slot.solanmoMSM--;
        slot.tongThuong += prize;
        ShowCounts();
        // The last prize stays in view a moment; the join's reply then shows the main board with
        // the balance that holds the bonus.
        if (slot.solanmoMSM <= 0)
        {
            StartCoroutine(slot.DelayAction(2f, () => MiniGameManager.JoinGameRequest(GameCode.SLOT_MACHINE)));
        }
    }

    void ShowBoard()
    {
        SlotMachine.Instance.objGameMain.SetActive(false);
        foreach (UILabel box in boxes)
        {
            box.text = string.Empty;
        }
        ShowCounts();
    }

    void ShowCounts()
    {
        lblSoLanMo.text = SlotMachine.Instance.solanmoMSM.ToString();
        lblTongThuong.text = AppUtils.FormatMoney(SlotMachine.Instance.tongThuong);
    }
}
