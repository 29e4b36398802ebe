/*
 * Runs a five-column slot machine screen inside a set of mini-games, using NGUI widgets and Photon
 * messages. The flow of a spin is: Roll checks the auto-play state, then RollRequest checks the
 * balance, sets isRolling and the static locked flag, and sends the bet. OnOperationResponse
 * routes each server reply by sub-operation code, and RollResponseHandler stores the result fields
 * and notifies every Line. FindMatch then shows the win, updates balances, highlights winning
 * paylines through RepeatAction, and schedules the next auto spin. The flags isAuto, selectAuto,
 * maxAuto, countAuto, isRolling and locked are shared by all these methods, and freeRoll decides
 * whether the bet controls may be used.
 */
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using LitJson;
using Assets.Kp.BaseMiniGame.Games.SlotMachineCommon;
using Assets.Kp.BaseMiniGame.Config;

public class SlotMachine : MonoBehaviour, IGame
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance; FindMatch starts its delayed auto spins
    /// through it.
    /// </summary>
    public static SlotMachine Instance;
    public UISprite PrizeMoneyIcon;
    public UIPanel slotMachinePanel;
    public GameObject history;
    public GameObject itemHistory;
    public GameObject scrollviewHistory;
    /// <summary>
    /// Pool of history rows that showHistory reuses and grows; rows are hidden rather than
    /// destroyed, so the list never shrinks.
    /// </summary>
    public List<itemHistory> listItemHistory;
    public SlotRanking slotRanking;
    public HistoryJPSlot historyJackPot;
    public UILabel MoneyLb;
    private int curentType = -1;
    public bool AutoPlayMiniSlotMachine;
    /// <summary>
    /// Number of free spins the last roll added, worked out in RollResponseHandler and shown by
    /// FindMatch as "+N Free".
    /// </summary>
    public long deltaFreeRoll;
    public LinearTutorial tutorial;
    /// <summary>
    /// Set to 3, 4, 5 or 0 by the SelectScactter buttons and sent as key 4 of each roll;
    /// RollResponseHandler overwrites it with the server's key 15.
    /// </summary>
    public int num_scacctter;
    /// <summary>
    /// Set to 3, 4, 5 or 0 by the SelectBonus buttons and sent as key 5 of each roll;
    /// RollResponseHandler overwrites it with the server's key 16.
    /// </summary>
    public int num_bonnus;
    public UISprite sprTypeMoney;
    public GameObject objGameMain;
    public DragBtRoll dragBtRoll;
    public UILabel txFreeRoll;
    public UILabel txPhienId;
    public UILabel txQuyThuong;
    public UIButton btSpin;
    public UIButton btPlusLine;
    public UIButton btMinusLine;
    public UIButton btPlusBet;
    public UIButton btMinusBet;
    public UIButton btMaxBet;
    public GameObject listTextPlusMoney;
    /// <summary>
    /// Pool of floating win texts; showTextPlusMoney reuses any entry that is inactive and only
    /// instantiates when none is free.
    /// </summary>
    public List<GameObject> listItemTextPlus = new List<GameObject>();
    public GameObject itemPlusMoney;
    public Camera cameraEffectLine;
    /// <summary>
    /// Value shown in txQuyThuong for the current money type; it is written by the join, 502 and
    /// roll responses.
    /// </summary>
    public long quyThuong;
    /// <summary>
    /// Balance from the roll response (key 13 or 14) or the join response; FindMatch copies it into
    /// Mine.Zen or Mine.Gold.
    /// </summary>
    public long moneySlotMachine;
    public int solanmoMSM;
    /// <summary>
    /// Auto spins finished so far; FindMatch increments it and calls reset once it reaches maxAuto.
    /// </summary>
    public int countAuto;
    /// <summary>
    /// True from RollRequest until FindMatch or reset; it blocks new requests and all bet changes.
    /// </summary>
    public bool isRolling;
    public GameObject objMiniSlotMachine;
    private long totalWinValue;
    /// <summary>
    /// Auto-spin limit: 1 by default, 25/50/100/200 from the Auto buttons, and -1 from AutoBonus,
    /// which FindMatch treats as no limit.
    /// </summary>
    public int maxAuto = 1;
    /// <summary>
    /// Read from roll key 22; when true, FindMatch shows the free-spin total from totalWinEndFree
    /// in a popup and then clears the flag.
    /// </summary>
    public bool statusEndFreeRoll;
    public long totalWinEndFree;
    /// <summary>
    /// Reset to 0 on every roll response and filled only when key 25 is present; a positive value
    /// makes FindMatch play JackpotWinEffect.
    /// </summary>
    public long WinQuyThuong;

    /// <summary>
    /// bingoList, typeList and countList are parallel: entry i holds a winning payline index, its
    /// tile type and how many columns matched.
    /// </summary>
    private List<int> bingoList = new List<int>();
    private List<int> typeList = new List<int>();
    private List<int> countList = new List<int>();

    /// <summary>
    /// InitArena appends one Line per column; RollResponseHandler notifies each entry on every roll
    /// result.
    /// </summary>
    public List<Line> listLine;
    public GameObject cellItemPrefab;
    public GameObject listCellsItem;
    /// <summary>
    /// Replaced with a new list on every roll response, so a reference taken earlier keeps the
    /// previous spin's arrays.
    /// </summary>
    public static List<int[]> RolledItem = new List<int[]>();


    private Transform[] lines;
    /// <summary>
    /// x is the spacing between columns and y is the spacing between tiles; y is also given to each
    /// Tile as its height.
    /// </summary>
    private Vector3 cellSize = new Vector3(158, 128, 1);
    public Vector3 cellScale = new Vector3(1, 1,1);

    private int totalCol = 5;
    /// <summary>
    /// Each column holds 7 tiles, and DisplayHighlight maps a payline row to tile index row + 2.
    /// </summary>
    private int totalRow = 7;

    /// <summary>
    /// Paid line count, kept in 5..50 by PlusLanes and MinusLanes, which wrap at both ends.
    /// </summary>
    public int lanes = 5;
    private int bet = 1;
    public Tile[] items;

    public bool isAuto = false;

    /// <summary>
    /// WIN_NUMBER and LOSE_NUMBER are counted by FindMatch: one per spin with and one per spin
    /// without a winning line.
    /// </summary>
    public int WIN_NUMBER = 0;
    public int LOSE_NUMBER = 0;

    public AudioSource spinSound;
    public AudioSource stopSound;
    public AudioSource cashSound;
    /// <summary>
    /// Static, so it is shared by every instance. RollRequest sets it when a request goes out and
    /// the roll, error and 501 responses clear it; Roll ignores presses while it is set.
    /// </summary>
    public static bool locked = false;
    /// <summary>
    /// Indexed by column (0..4); DisplayHighlight and ClearChoice walk its tiles.
    /// </summary>
    private Line[] lineList;

    /// <summary>
    /// Index into PayData.betting. The plus and minus buttons wrap it, and during free rolls the
    /// join response sets it from the server.
    /// </summary>
    public int betIndex;
    /// <summary>
    /// Equals PayData.betting[betIndex] * lanes; checkCanRoll compares it with the balance when no
    /// free rolls remain.
    /// </summary>
    private int totalBet;

    /// <summary>
    /// Armed by the Auto buttons; the next Roll turns it into a running auto-play (isAuto).
    /// </summary>
    public bool selectAuto = false;
    public UILabel moneyLabel;
    public UILabel lanesLabel;
    public UILabel lineBetLabel;
    public UILabel betLabel;
    public UILabel winLabel;
    public UIButton[] btSelectAutos;

    /// <summary>
    /// Advanced by every DisplayHighlight call, so successive calls step through the winning lines
    /// in turn.
    /// </summary>
    private int highlightCounter = 0;
    /// <summary>
    /// DisplayHighlight does nothing while this is false; ClearHighlight and the end of each
    /// highlight cycle clear it.
    /// </summary>
    bool isHighlight = false;
    // The panel's depth in the scene, which onBackClick's -100 hides behind the mini-game list.
    private int panelDepth;

    void Awake()
    {
        Instance = this;
        // The object starts hidden, so Start and the grid build in InitArena wait until
        // onJoinSlotMachine activates it.
        gameObject.SetActive(false);
        slotMachinePanel = gameObject.GetComponent<UIPanel>();
        // Captured before onBackClick can lower the depth, so the join response can restore the
        // original value.
        panelDepth = slotMachinePanel.depth;
    }

    /// <summary>
    /// Notice Mine Money change
    /// </summary>
    private void OnBalanceChangeSlot()
    {
        // Subscribed only while enabled; any money type other than Gold shows the Zen balance.
        MoneyLb.text = typeMoneyRoll == TypeMoney.Gold
            ? AppUtils.FormatMoney(Mine.Gold) : AppUtils.FormatMoney(Mine.Zen);
    }
    public void onBackClick()
    {
        // Only the draw order and the current screen change; the game object stays active and
        // keeps its spin state.
        slotMachinePanel.depth = -100;
        GameController.Instance.setScreen(ScreenCode.LIST_MINI_GAMES);
    }

    #region IGame implementation

    public int Code { get; set; }
    public string Name { get; set; }
    public bool Enable { get; set; }
    public string Icon
    {
        // The setter ignores its value, so the icon name is fixed.
        get { return "icon_game_phom"; }
        set { }
    }

    /// <summary>
    /// The game reacts only to operation responses; events passed here are dropped.
    /// </summary>
    public void OnEvent(EventData photonEvent)
    {
    }

    /// <summary>
    /// The four SelectScactter handlers choose 3, 4, 5 or 0 scatters for the next request.
    /// </summary>
    public void SelectScactter1()
    {
        this.num_scacctter = 3;
    }

    public void SelectScactter2()
    {
        this.num_scacctter = 4;
    }

    public void SelectScactter3()
    {
        this.num_scacctter = 5;
    }
    public void SelectScactter4()
    {
        this.num_scacctter = 0;
    }
    /// <summary>
    /// The four SelectBonus handlers choose 3, 4, 5 or 0 bonus symbols for the next request.
    /// </summary>
    public void SelectBonus1()
    {
        this.num_bonnus = 3;
    }

    public void SelectBonus2()
    {
        this.num_bonnus = 4;
    }

    public void SelectBonus3()
    {
        this.num_bonnus = 5;
    }
    public void SelectBonus4()
    {
        this.num_bonnus = 0;
    }
    public void showHistory(object[][] listContentHistory)
    {
        // New rows are placed at y = 180 - i * 60; for example row 3 goes to 0 and row 5 to -120.
        // Reused rows keep their earlier position.
        float khoangTrong = 0;
        float yAnchor = 180f;
        float chieuCao = 60f;

        // Every pooled row is hidden first, so rows beyond the new list's length stay hidden.
        for (int i = 0; i < listItemHistory.Count; ++i)
        {
            listItemHistory[i].gameObject.SetActive(false);
        }
        // An empty list leaves all rows hidden and does not change whether the history panel is
        // active.
        if (listContentHistory.Length > 0)
        {
            history.SetActive(true);
            for (int i = 0; i < listContentHistory.Length; ++i)
            {

                if (i < listItemHistory.Count)
                {
                    listItemHistory[i].ShowItemHistory(listContentHistory[i]);
                    // Odd rows turn their background sprite on and even rows turn it off, which
                    // gives alternating stripes.
                    if (i % 2 != 0)
                    {
                        listItemHistory[i].GetComponent<UISprite>().enabled = true;
                    }
                    else
                    {
                        listItemHistory[i].GetComponent<UISprite>().enabled = false;
                    }
                }
                else
                {
                    GameObject itemHistoryIns = Instantiate(itemHistory);
                    itemHistoryIns.transform.parent = scrollviewHistory.transform;
                    itemHistoryIns.transform.localScale = Vector3.one;
                    itemHistoryIns.transform.localPosition = new Vector3(0, yAnchor - i * (chieuCao + khoangTrong));
                    itemHistory itemHIS = itemHistoryIns.GetComponent<itemHistory>();
                    listItemHistory.Add(itemHIS);
                    if (i % 2 != 0)
                    {
                        itemHistoryIns.GetComponent<UISprite>().enabled = true;
                    }
                    else
                    {
                        itemHistoryIns.GetComponent<UISprite>().enabled = false;
                    }
                    itemHIS.ShowItemHistory(listContentHistory[i]);
                }
            }
        }
    }

    public void restartStatus()
    {
        // Clears the auto-play and spin flags, including the static locked; callers pair it with
        // reset, which restores the buttons.
        isAuto = false;
        isRolling = false;
        statusBonus = false;
        countAuto = 0;
        maxAuto = 1;
        locked = false;
    }

    public void OnOperationResponse(int subOperationCode, OperationResponse operationResponse)
    {
        // Dispatches on the server's sub-operation code; any code not listed is ignored.
        switch (subOperationCode)
        {

            //join game
            case 301:
                Debug.Log("S_MINIGAME_JOIN_GAME_RES");
                // Close all other minigames
                foreach (var game in MiniGameManager.Instance.Games.Values)
                {
                    if (game.Code != this.Code)
                        game.OnCloseGame();
                }
                // Old spin state is cleared before the join data is applied, so onJoinSlotMachine
                // can disable the bet controls again when free rolls remain.
                restartStatus();
                reset();
                onJoinSlotMachine(operationResponse);
                gameObject.transform.localScale = Vector3.one;
                // Back from a close during auto-play, which hid the win lines' camera.
                cameraEffectLine.gameObject.SetActive(true);
                // Back in front of the mini-game list after onBackClick.
                slotMachinePanel.depth = panelDepth;
                // Show game
                MiniGameManager.Instance.ShowGameBoard((GameCode)Code);
                PopupLoading.Hide();
                break;
            // Roll result: the stored fields are applied, but the win is only shown later in
            // FindMatch.
            case 1:
                Debug.Log("SlotMachineTag.ROLL");
                RollResponseHandler(operationResponse);
                break;

            case 0:
                ErrorResponseHandler(operationResponse);
                break;
            // Restores the buttons only; locked and the other restartStatus flags keep their
            // values.
            case 601:
                reset();
                break;
            case 501:
                // Shows the server text from key 1 and drops all spin and auto-play state.
                locked = false;
                string message = (string)operationResponse[(byte)1];
                PopupToast.Show(message);
                restartStatus();
                reset();
                break;
            case 490:
                Debug.Log("SlotMachineTag.S_CREATE_MINI_SLOT_MACHINE");
                objMiniSlotMachine.SetActive(true);
                MiniSlotMachineManager.Instance.createMiniSlotMachine(operationResponse);
                break;
            case 491:
                Debug.Log("SlotMachineTag.S_OPEN_BOX_MINI_SLOT_MACHINE");
                MiniSlotMachineManager.Instance.openBoxMSM(operationResponse);
                break;
            case 502:
                onUpdateQuyThuong(operationResponse);
                PopupLoading.Hide();
                break;
            // Money type switch confirmed: key 2 is the type, 3 the player balance and 1 the value
            // shown in txQuyThuong. Any type other than Zen is handled as Gold.
            case 500:
                restartStatus();
                reset();
                Debug.Log("SlotMachineTag.ChangeTypeMoney");
                typeMoneyRoll = (TypeMoney)operationResponse[(byte)2];
                long moneyPlayer = (long)operationResponse[(byte)3];
                long quyThuongServer = (long)operationResponse[(byte)1];
                moneySlotMachine = moneyPlayer;
                // Only the label is updated here; the quyThuong field keeps its old value until
                // the next 502, roll or join response.
                txQuyThuong.text = AppUtils.FormatMoney(quyThuongServer);

                if (typeMoneyRoll != TypeMoney.Zen)
                {
                    PrizeMoneyIcon.spriteName = "_0004_xu";
                    sprTypeMoney.spriteName = "_0004_xu";
                    this.sprTypeMoney.gameObject.GetComponent<UIButton>().normalSprite = "_0004_xu";
                    Mine.Gold = moneyPlayer;
                }
                else
                {
                    PrizeMoneyIcon.spriteName = "_0003_gem";
                    this.sprTypeMoney.gameObject.GetComponent<UIButton>().normalSprite = "_0003_gem";
                    sprTypeMoney.spriteName = "_0003_gem";
                    Mine.Zen = moneyPlayer;
                }
                break;
            case 512:
                // The loading popup is hidden even when the reply carries no list under key 2.
                if (operationResponse.Parameters.ContainsKey((byte)2))
                {
                    object[][] listContent = (object[][])operationResponse[(byte)2];
                    showHistory(listContent);
                    Debug.Log(JsonMapper.ToJson(listContent));
                }
                PopupLoading.Hide();
                break;

            case 513:
                object[][] listRank = (object[][])operationResponse[(byte)2];
                slotRanking.loadItemsRank(listRank);
                PopupLoading.Hide();
                break;

            case 514:
                object[][] listJpRecord = (object[][])operationResponse[(byte)2];
                historyJackPot.loadItemsJackPot(listJpRecord);
                PopupLoading.Hide();
                break;



        }
    }
    #endregion
    /// <summary>
    /// Chooses which response keys the jackpot and balance are read from, and is sent with each
    /// roll and with the type-change request.
    /// </summary>
    public TypeMoney typeMoneyRoll { get; set; }
    /// <summary>
    /// Set from roll key 17; onJoinSlotMachine reads its own key 2 into a local of the same name,
    /// so a join does not change this property.
    /// </summary>
    private bool statusBonus { get; set; }
    public long nhanGiaiThuong { get; set; }
    public long tongThuong { get; set; }
    public long phienId { get; set; }
    public bool checkCanRoll()
    {
        // While free rolls remain the balance is not checked. Otherwise, with totalBet 500 and a
        // Zen balance of 300, the "not enough" toast is shown, reset runs and false is returned.
        // Types other than Zen or Gold always pass.
        if (freeRoll <= 0)
        {
            if (typeMoneyRoll == TypeMoney.Zen)
            {
                if (Mine.Zen <= 0)
                {
                    PopupToast.Show(Localization.Get("out_of_zen"));
                    reset();
                    return false;
                }
                else if (Mine.Zen < totalBet)
                {
                    PopupToast.Show(Localization.Get("not_enough_zen_to_spin"));
                    reset();
                    return false;
                }
            }
            else if (typeMoneyRoll == TypeMoney.Gold)
            {
                if (Mine.Gold <= 0)
                {
                    PopupToast.Show(Localization.Get("out_of_gold"));
                    reset();
                    return false;
                }
                else if (Mine.Gold < totalBet)
                {
                    PopupToast.Show(Localization.Get("not_enough_gold_to_spin"));
                    reset();
                    return false;
                }
            }
        }
        return true;
    }

    public void reset()
    {
        // Ends auto-play and re-enables the spin button and auto selectors; locked is not touched.
        // The bet controls are re-enabled only when no free rolls remain.
        isAuto = false;
        btSpin.enabled = true;
        countAuto = 0;
        selectAuto = false;
        btSpin.GetComponent<UILabel>().text = Localization.Get("spin");
        isRolling = false;
        maxAuto = 1;
        openSelectAuto();
        if (freeRoll <= 0)
        {
            setStatusBtUnder(true);
        }

    }
    public void lockSelectAuto()
    {
        for (int i = 0; i < btSelectAutos.Length; i++)
        {
            // Turns off both the toggle and the button of each auto selector so the auto count
            // cannot change mid-run.
            btSelectAutos[i].GetComponent<UIToggle>().enabled = false;
            btSelectAutos[i].enabled = false;
        }
    }
    public void openSelectAuto()
    {
        for (int i = 0; i < btSelectAutos.Length; i++)
        {
            // Unchecks each auto selector before enabling it again, so no count appears selected
            // after a reset.
            btSelectAutos[i].GetComponent<UIToggle>().Set(false, true);
            btSelectAutos[i].GetComponent<UIToggle>().enabled = true;
            btSelectAutos[i].enabled = true;
        }
    }

    public void setStatusBtUnder(bool status)
    {
        // Enables or disables every bet and line control together, including the collider of the
        // lines label.
        btMaxBet.enabled = status;
        btMinusBet.enabled = status;
        btPlusBet.enabled = status;
        btMinusLine.enabled = status;
        btPlusLine.enabled = status;
        lanesLabel.GetComponent<BoxCollider>().enabled = status;
        btMinusBet.GetComponent<UIToggle>().enabled = status;
        btPlusBet.GetComponent<UIToggle>().enabled = status;
        btMinusLine.GetComponent<UIToggle>().enabled = status;
        btPlusLine.GetComponent<UIToggle>().enabled = status;
    }

    public void showTextPlusMoney(string conten)
    {
        GameObject textPlusMoney = null;
        // Picks the first inactive pooled text; an entry becomes reusable once it is inactive
        // again.
        for (int i = 0; i < listItemTextPlus.Count; ++i)
        {
            if (listItemTextPlus[i].active == false)
            {
                textPlusMoney = listItemTextPlus[i];
                break;
            }
        }
        if (textPlusMoney == null)
        {
            textPlusMoney = Instantiate(itemPlusMoney);
            // New entries are named by their position in the pool, for example "textPlusMoney3"
            // for the third one.
            textPlusMoney.name = "textPlusMoney" + (listItemTextPlus.Count + 1).ToString();
            textPlusMoney.transform.parent = listTextPlusMoney.transform;
            textPlusMoney.transform.localScale = Vector3.one;
            textPlusMoney.SetActive(true);
            textPlusMoney.GetComponent<UILabel>().text = conten;
            listItemTextPlus.Add(textPlusMoney);
        }
        else
        {
            textPlusMoney.SetActive(true);
            textPlusMoney.GetComponent<UILabel>().text = conten;
        }
    }
    public void btCloseSlotMachine()
    {
        OnCloseGame();
    }

    public void btChangeTypeMoney()
    {
        // The type can only change while idle with no free rolls; the server answers with sub-code
        // 500, which updates the icons and balance.
        if (isAuto)
        {
            PopupToast.Show(Localization.Get("cannot_change_while_spin"));
            return;
        }
        if (isRolling)
        {
            PopupToast.Show(Localization.Get("cannot_act_while_spin"));
            return;
        }
        if (freeRoll > 0)
        {
            PopupToast.Show(Localization.Get("still_have_free"));
            return;
        }
        MiniGameManager.SendMessage(new Dictionary<byte, object> {
                { (byte)102, Code },
                { (byte)103, 500 },
                { (byte) 1, typeMoneyRoll } });
    }

    //Xử lý khi tham gia vào trò SlotMachine
    public void onJoinSlotMachine(OperationResponse operationResponse)
    {
    
        // Key 2 selects the bonus path, which hands the whole response to the mini slot machine
        // and skips all main-game setup.
        bool statusBonus = (bool)operationResponse[(byte)2];
        gameObject.SetActive(true);
        txPhienId.text = Localization.Get("phien_") + ((long)operationResponse[(byte)3]).ToString();
        if (statusBonus)
        {
            objGameMain.SetActive(false);
            objMiniSlotMachine.SetActive(true);
            objMiniSlotMachine.GetComponent<MiniSlotMachineManager>().joinMiniSlotMachine(operationResponse);
        }
        else
        {
            objGameMain.SetActive(true);
            btSpin.enabled = true;
            if (objMiniSlotMachine.active)
            {
                objMiniSlotMachine.SetActive(false);
            }
            // Server keys read here: 1 money type, 4 free rolls, 24 bet index, 25 lines, 5 or 6
            // jackpot and 7 or 8 balance, depending on the type.
            TypeMoney typeMoneyServer = (TypeMoney)operationResponse[(byte)1];
            typeMoneyRoll = typeMoneyServer;
            objMiniSlotMachine.SetActive(false);
            freeRoll = (int)operationResponse[(byte)4];
            int betInServer = (int)operationResponse.Parameters[(byte)24];//bet
            int lanesServer = (int)operationResponse.Parameters[(byte)25];//dong
            lanes = lanesServer;
            lanesLabel.GetComponent<UIInput>().value = Localization.Get("line_") + lanes.ToString();

            // The server's bet index is used only while free rolls remain; otherwise the local
            // betIndex is kept.
            if (freeRoll > 0)
            {
                betIndex = betInServer;
                setStatusBtUnder(false);
            }

            txFreeRoll.text = Localization.Get("free_round_") + freeRoll.ToString();
            if (typeMoneyServer == TypeMoney.Zen)
            {
                PrizeMoneyIcon.spriteName = "_0003_gem";
                sprTypeMoney.spriteName = "_0003_gem";
                sprTypeMoney.gameObject.GetComponent<UIButton>().normalSprite = "_0003_gem";
                quyThuong = (long)operationResponse[(byte)5];
                moneySlotMachine = (long)operationResponse[(byte)7];
                Mine.Zen = moneySlotMachine;
            }
            else
            {
                PrizeMoneyIcon.spriteName = "_0004_xu";
                sprTypeMoney.spriteName = "_0004_xu";
                sprTypeMoney.gameObject.GetComponent<UIButton>().normalSprite = "_0004_xu";
                quyThuong = (long)operationResponse[(byte)6];
                moneySlotMachine = (long)operationResponse[(byte)8];
                Mine.Gold = moneySlotMachine;
            }
            txQuyThuong.text = AppUtils.FormatMoney(quyThuong);
            UpdateTotalBet();
        }
        // AutoBonus arms unlimited auto-play and Roll starts it at once, so spins continue until a
        // bonus or a stop. AutoBonus changes nothing if a spin or auto-play is already running.
        if (AutoPlayMiniSlotMachine)
        {
            AutoBonus();
            Roll();
        }
    }

    public int freeRoll { get; set; }
    public int Sort { get; set; }

    /// <summary>
    /// Spin
    /// </summary>
    public virtual void Roll()
    {
        // Acts as a toggle. A press during auto-play stops it without sending anything; otherwise
        // the auto selectors and bet controls are locked and a request is sent.
        if (!locked)
        {
            // Removes the previous spin's tile highlights before anything else.
            ClearChoice();
            ClearHighlight();

            if (isAuto)
            {
                Debug.Log("isAuto = true");
                isAuto = false;
                btSpin.GetComponent<UILabel>().text = Localization.Get("spin");
                selectAuto = false;
                maxAuto = 1;
                countAuto = 0;
                openSelectAuto();
                if (freeRoll <= 0)
                {
                    setStatusBtUnder(true);
                }
            }
            else
            {
                Debug.Log("isAuto = false");
                lockSelectAuto();
                setStatusBtUnder(false);
                // The controls were already locked above, so a press during a spin leaves them
                // locked until the current spin ends.
                if (isRolling)
                {
                    PopupToast.Show(Localization.Get("cannot_act_while_spin"));
                    return;
                }
                // An armed auto count becomes a running auto-play, and the spin button's label
                // changes to "stop".
                if (selectAuto)
                {
                    isAuto = true;
                    btSpin.GetComponent<UILabel>().text = Localization.Get("stop");
                    RollRequest();
                }
                else
                {
                    RollRequest();
                }
            }
        }
    }

    public void RollRequest()
    {
        // A failed balance check has already called reset inside checkCanRoll, so nothing is sent
        // and the controls are back.
        if (!checkCanRoll())
        {
            return;
        }
        // The locked/isRolling guard keeps a second request from going out while one is pending;
        // this matters when both the popup button and a delayed callback call RollRequest.
        if (!locked && !isRolling)
        {
            dragBtRoll.Roll();
            isRolling = true;
            locked = true;
            // The request carries the bet index, line count, money type and the chosen scatter and
            // bonus counts as keys 1 to 5.
            MiniGameManager.SendMessage(new Dictionary<byte, object>
            {{(byte)102,Code},{(byte)103,1},
            { (byte)1, betIndex }
            , { (byte)2, lanes }
            ,{ (byte)3, typeMoneyRoll }
            ,{ (byte)4, num_scacctter }
            ,{ (byte)5, num_bonnus }});
        }
        else
        {
            Debug.Log("Server not response roll item yet, please wait for another roll");
        }
    }

    /// <summary>
    /// Update Quy thuong
    /// </summary>
    /// <param name="operationResponse"></param>
    public void onUpdateQuyThuong(OperationResponse operationResponse)
    {
        TypeMoney value = (TypeMoney)operationResponse[(byte)3];
        // Updates for the other money type are ignored; key 2 holds the Zen value and key 1 the
        // other type's value.
        if (value == typeMoneyRoll)
        {
            if (value == TypeMoney.Zen)
            {
                quyThuong = (long)operationResponse[(byte)2];
            }
            else
            {
                quyThuong = (long)operationResponse[(byte)1];
            }
            txQuyThuong.text = AppUtils.FormatMoney(quyThuong);
        }
    }

    //Roll Response
    protected virtual void RollResponseHandler(OperationResponse operationResponse)
    {
        // Key map: 1 reel arrays, 2 total win, 3 free rolls, 4 type, 5 session, 6 to 8 win lines,
        // 9 to 14 jackpot and balances, 15 to 22 scatter, bonus and free-spin end data, and 25 the
        // optional jackpot win.
        Debug.Log("RollResponseHandler");
        totalWinEndFree = 0;
        deltaFreeRoll = 0;
        statusEndFreeRoll = false;
        // Only locked is cleared here; isRolling stays true until FindMatch, so the bet controls
        // stay blocked while the reels finish.
        locked = false;
       

        int[][] rolledList = (int[][])operationResponse.Parameters[(byte)1];
        totalWinValue = (long)operationResponse.Parameters[(byte)2];
        int freecount = (int)operationResponse.Parameters[(byte)3];
        // Counts the spin that was just used. With 3 free rolls before and 5 reported, the delta
        // is 2 + 1 = 3; with 0 before and 10 reported, it is 10.
        deltaFreeRoll = freecount - freeRoll;
        if (freeRoll > 0)
        {
            deltaFreeRoll += 1;
        }

        freeRoll = freecount;

        TypeMoney typeMoneyResp = (TypeMoney)operationResponse.Parameters[(byte)4];
        phienId = (long)operationResponse.Parameters[(byte)5];//phien id

        // Each list is replaced with a new copy of the server's array, so the lists of the
        // previous spin are never mixed in.
        bingoList = new List<int>((int[])operationResponse.Parameters[(byte)6]);
        typeList = new List<int>((int[])operationResponse.Parameters[(byte)7]);
        countList = new List<int>((int[])operationResponse.Parameters[(byte)8]);

        if (typeMoneyResp == TypeMoney.Zen)
        {
            quyThuong = (long)operationResponse.Parameters[(byte)10];
            moneySlotMachine = (long)operationResponse.Parameters[(byte)13];
            // Mine is updated at once from key 11 or 12, and FindMatch later writes
            // moneySlotMachine (key 13 or 14) over it.
            Mine.Zen =  (long)operationResponse.Parameters[(byte)11];
        }
        else
        {
            quyThuong = (long)operationResponse.Parameters[(byte)9];
            moneySlotMachine = (long)operationResponse.Parameters[(byte)14];
            Mine.Gold = (long)operationResponse.Parameters[(byte)12];

        }
        int number_chooseScatter = (int)operationResponse.Parameters[(byte)15];
        int number_chooseBonus = (int)operationResponse.Parameters[(byte)16];
        RolledItem = new List<int[]>();
        foreach (int[] rolledItem in rolledList)
        {
            RolledItem.Add(rolledItem);
        }

        statusEndFreeRoll = (bool)operationResponse.Parameters[(byte)22];
        totalWinEndFree = (long)operationResponse.Parameters[(byte)21];

        WinQuyThuong = 0;
        if (operationResponse.Parameters.ContainsKey((byte)25))
        {
            WinQuyThuong = (long)operationResponse.Parameters[(byte)25];
        }

        // The server echoes the chosen scatter and bonus counts back in keys 15 and 16; the bet
        // index and line count stay the player's own.
        num_scacctter = number_chooseScatter;
        num_bonnus = number_chooseBonus;
        lanesLabel.GetComponent<UIInput>().value = Localization.Get("line_") + lanes.ToString();
        UpdateTotalBet();
        // Free rolls keep the bet controls disabled for the next spin.
        if (freeRoll > 0)
        {
            setStatusBtUnder(false);
        }

        Debug.Log("get data thanh cong");
        txPhienId.text = Localization.Get("phien_") + phienId.ToString();

        Debug.Log("start check statusbonus");
        // The bonus details are read only when the flag is true; otherwise their previous values
        // stay in place.
        this.statusBonus = (bool)operationResponse.Parameters[(byte)17];
        if (statusBonus == true)
        {
            this.solanmoMSM = (int)operationResponse.Parameters[(byte)18];//cai nay la so lan mo msm
            this.tongThuong = (long)operationResponse.Parameters[(byte)19];//cai nay la tong thuong
            this.nhanGiaiThuong = (long)operationResponse.Parameters[(byte)20];//nhan giai thuong?
        }

        Debug.Log("start roll");
        // Each column is told last, after every stored field for this spin is already set.
        foreach (Line line in listLine)
        {
            line.onRollResponse();
        }
        Debug.Log("end roll");
    }

    protected virtual void ErrorResponseHandler(OperationResponse operationResponse)
    {
        // A refused spin ends it: the spin button and bet controls come back.
        if (locked)
            reset();
        // The message text is in key 1.
        locked = false;
        string message = (string)operationResponse[(byte)1];
        PopupToast.Show(message);
    }

    //
    // SlotMachine Controller
    //
    void Start()
    {
        // Runs once, on the first activation; InitLabels reads PayData.betting at the starting
        // betIndex.
        InitLabels();
        InitArena();
    }
    private void OnDisable()
    {
        // Unsubscribing while hidden means balance changes do not touch the label until the game
        // is shown again.
        Mine.OnZenChange -= OnBalanceChangeSlot;
        Mine.OnGoldChange -= OnBalanceChangeSlot;
    }

    private void OnEnable()
    {
        Mine.OnZenChange += OnBalanceChangeSlot;
        Mine.OnGoldChange += OnBalanceChangeSlot;
        // Each time the game is shown, leftover spin and auto-play state is cleared.
        restartStatus();
        reset();
    }

    //doi giay
    public IEnumerator DelayAction(float dTime, System.Action callback)
    {
        // Waits dTime seconds of scaled game time and then runs the callback once.
        yield return new WaitForSeconds(dTime);
        callback();
    }

    public IEnumerator RepeatAction(float dTime, int count, System.Action callback1, System.Action callback2, System.Action callback3)
    {
        // Each call adds one while a request is pending, so the count does not fall and callback1
        // repeats until locked clears.
        if (locked)
        {
            count++;
        }
        // Trace with count 3 and nothing pending: call 1 runs callback1, count 2; call 2 runs
        // callback1, count 1, callback2; call 3 runs callback3, count 0, stop.
        if (count > 1)
        {
                callback1();
                
        }
        else
        {
                callback3();

        }
        if (--count > 0)
        {
            if (count == 1)
            {
                    callback2();

            }
            yield return new WaitForSeconds(dTime);
            // The next step runs as a new coroutine, not a nested yield, so stopping the first
            // coroutine does not stop the steps already started.
            StartCoroutine(RepeatAction(dTime, count, callback1, callback2, callback3));
        }
    }
    
    private void InitLabels()
    {
        // The win label starts at 0 and the bet labels show the starting bet and line values.
        UpdateTotalBet();
        SetWin(0);
    }
    private void InitArena()
    {
        // Builds one empty base and one Line container per column, and fills each with 7 tiles
        // from cellItemPrefab.
        lines = new Transform[totalCol];
        lineList = new Line[totalCol];

        for (int i = 0; i < totalCol; i++)
        {
            GameObject baseContainer = new GameObject();
            baseContainer.name = "Base" + (i + 1).ToString("000");
            baseContainer.transform.parent = listCellsItem.transform;
            baseContainer.transform.localPosition = new Vector3(0,-31,0);
            baseContainer.transform.localScale = Vector3.one;

            GameObject container = new GameObject();
            container.name = "Line" + (i + 1).ToString("000");
            
            container.transform.parent = baseContainer.transform;
            container.transform.localScale = Vector3.one;
            // With totalCol / 2 as an integer (2), x is (i - 2) * 158: -316 for column 0 and 316
            // for column 4. y is 128 * 6 / 2 + 32 = 416.
            container.transform.localPosition = new Vector2((i - totalCol / 2) * cellSize.x, cellSize.y * (totalCol + 1) / 2.0f + cellSize.y / 4);
            lines[i] = container.transform;
            Line lineScript = container.AddComponent<Line>();
            lineScript.idx = i;
            listLine.Add(lineScript);

            lineScript._items = new Tile[totalRow];
            
            for (int j = 0; j < totalRow; j++)
            {
                GameObject cellItem = Instantiate(cellItemPrefab);
                cellItem.name = "Tile" + (j + 1).ToString("000");
                cellItem.transform.parent = container.transform;
                cellItem.transform.localScale = cellScale;
                // Tiles go downward from the container: tile 0 at 0 and tile 6 at -768.
                cellItem.transform.localPosition = Vector3.down * j * cellSize.y;
                Tile tileScript = cellItem.transform.GetComponent<Tile>();
                tileScript.height = cellSize.y; //playarea height
                tileScript.slotMachine = this;
                // The integer overload of Random.Range excludes its upper bound, so the starting
                // types run from 0 to totalSymbols - 1.
                tileScript.SetTileType(Random.Range(0, PayData.totalSymbols) % PayData.totalSymbols);
                tileScript.lineScript = lineScript;
                tileScript.idx = j;
                lineScript._items[j] = tileScript;


            }
            lineScript.idx = i;
            lineList[i] = lineScript;



        }
        // Collected after every column exists, and ClearChoice needs the lineList built just
        // above.
        items = GetComponentsInChildren<Tile>();
        ClearChoice();
    }

    public void PlusLanes()
    {
        if (checkAutoAndRolling())
            return;
        lanes++;

        // Wraps upward: 50 + 1 becomes 5.
        if (lanes > 50)
        {
            lanes = 5;
        }
        UpdateTotalBet();

        lanesLabel.GetComponent<UIInput>().value = Localization.Get("line_") + lanes.ToString();
    }
    public void MinusLanes()
    {

        if (checkAutoAndRolling())
            return;
        lanes--;
        // Wraps downward: 5 - 1 becomes 50.
        if (lanes == 4)
        {
            lanes = 50;
        }
        UpdateTotalBet();

        lanesLabel.GetComponent<UIInput>().value = Localization.Get("line_") + lanes.ToString();

    }

    /// <summary>
    /// Each Auto button only arms a count; the spin starts with the next Roll.
    /// </summary>
    public void Auto25()
    {
        if (checkAutoAndRolling())
            return;
        maxAuto = 25;
        countAuto = 0;
        selectAuto = true;
    }

    public void Auto50()
    {
        if (checkAutoAndRolling())
            return;
        maxAuto = 50;
        countAuto = 0;
        selectAuto = true;
    }

    public void Auto100()
    {
        if (checkAutoAndRolling())
            return;
        countAuto = 0;
        maxAuto = 100;
        selectAuto = true;
    }

    public void Auto200()
    {
        if (checkAutoAndRolling())
            return;
        countAuto = 0;
        maxAuto = 200;
        selectAuto = true;
    }
    public void AutoBonus()
    {
        if (checkAutoAndRolling())
            return;
        countAuto = 0;
        // -1 makes FindMatch skip the counter, so auto-play runs until it is stopped or a bonus
        // ends it.
        maxAuto = -1;
        selectAuto = true;
    }
    /// <summary>
    /// Check rolling and stop
    /// </summary>
    /// <returns></returns>
    public bool checkAutoAndRolling()
    {
        // Shows the reason and returns true when a setting change must be refused; every bet, line
        // and auto handler returns early on true.
        if (isAuto)
        {
            PopupToast.Show(Localization.Get("cannot_change_while_spin"));
            return true;
        }
        else if (isRolling)
        {
            PopupToast.Show(Localization.Get("cannot_act_while_spin"));
            return true;
        }

        return false;
    }
    public void PlusBetLine()
    {
        if (checkAutoAndRolling())
            return;

        // Wraps from the last betting level back to index 0.
        betIndex = (betIndex + 1) % PayData.betting.Length;
        UpdateTotalBet();

    }
    public void MinusBetLine()
    {

        if (checkAutoAndRolling())
            return;
        // Steps down one level and wraps from 0 to the last level; the modulo does not change a
        // positive index.
        if (betIndex > 0)
        {
            betIndex = (betIndex - 1) % PayData.betting.Length;
        }
        else
        {
            betIndex = PayData.betting.Length - 1;
        }
        UpdateTotalBet();

    }
    public void MaxBet()
    {
        if (checkAutoAndRolling())
            return;
        // Jumps straight to the top betting level and 50 lines.
        betIndex = PayData.betting.Length - 1;
        lanes = 50;
        UpdateTotalBet();
    }
    public void UpdateTotalBet()
    {
        // Example: a betting level of 100 with 20 lines gives a total of 2,000, shown with "#,##0"
        // grouping.
        int bettingAmount = PayData.betting[betIndex];
        totalBet = bettingAmount * lanes;
        lanesLabel.text = Localization.Get("line_") + lanes.ToString("#,##0");
        lineBetLabel.text = Localization.Get("bet_") + bettingAmount.ToString("#,##0");
        betLabel.text = Localization.Get("total_") + totalBet.ToString("#,##0");
    }
    private void SetWin(long val)
    {
        // A negative win is shown as 0.
        if (val < 0)
        {
            val = 0;
        }
        winLabel.text = Localization.Get("win_") + val.ToString("#,##0");
    }

    /// <summary>
    /// Show history jackpot for MainMenu
    /// </summary>
    public void ShowJpHistory()
    {
        GeneralBoardController.instance.OnJackPotMiniGameClick(GameCode.SLOT_MACHINE);
    }

    /// <summary>
    /// Asks for the spin history (512); its reply fills and opens the history panel.
    /// </summary>
    public void btHistory()
    {
        RequestPanel(512);
    }

    /// <summary>
    /// Asks for a panel's list (512 history, 513 ranking, 514 jackpot history); the reply hides the
    /// loading popup.
    /// </summary>
    public void RequestPanel(int subOperationCode)
    {
        // The loading popup stays up until the reply for that sub-code hides it.
        PopupLoading.Show(true);
        MiniGameManager.SendMessage(new Dictionary<byte, object> {
                { (byte)102, Code },
                { (byte)103, subOperationCode } });
    }

    #region Die
    /// <summary>
    /// Find the match and call result
    /// </summary>
    public void FindMatch()
    {
        // Shows the result that RollResponseHandler stored. With a win of 5000 and 2 free rolls
        // gained, the text is "+", the formatted 5000, then " +2 Free"; with neither, no text
        // appears.
        SetWin(totalWinValue);
        string conten = string.Empty;
        if (totalWinValue > 0)
        {
            conten += "+" + AppUtils.FormatMoney(totalWinValue);
        }
        if (deltaFreeRoll > 0)
        {
            conten += " +" + deltaFreeRoll.ToString() + " Free";
        }
        if (conten != string.Empty)
        {
            showTextPlusMoney(conten);
        }
        txFreeRoll.text = Localization.Get("free_round_") + freeRoll.ToString();
        txQuyThuong.text = AppUtils.FormatMoney(quyThuong);

        // Applies the stored balance only for Zen or Gold; another type leaves Mine unchanged.
        if (typeMoneyRoll == TypeMoney.Zen)
        {
            Mine.Zen = moneySlotMachine;

        }
        else if (typeMoneyRoll == TypeMoney.Gold)
        {
            Mine.Gold = moneySlotMachine;

        }
        // Clearing isRolling here is what lets the next RollRequest through.
        isRolling = false;

        if (bingoList.Count > 0)
        {
            Debug.Log("-------------------");
        }
        // Logs each winning line with the (column, row) pairs of its matched tiles taken from
        // PayData.line.
        for (int i = 0; i < bingoList.Count; ++i)
        {
            int line = bingoList[i];
            TileType type = (TileType)typeList[i];
            int count = countList[i];
            string debugString = " LINE " + (line + 1) + " :" + type + " : " +   count + " = ";
            for (int j = 0; j < count; j++)
            {
                int lineTile = PayData.line[line, j];
                debugString += "(" + (j) + "," + lineTile + "), ";
            }
            Debug.Log(debugString);
        }
        // A bonus result ends auto-play and disables the spin button, then opens the mini slot
        // machine directly when auto-playing it, or after a confirm popup otherwise.
        if (statusBonus == true)
        {
            isAuto = false;

            btSpin.enabled = false;
            if (WinQuyThuong > 0)
            {
                JackpotWinEffect.Show(WinQuyThuong);
            }
            if (AutoPlayMiniSlotMachine)
            {
                objMiniSlotMachine.GetComponent<MiniSlotMachineManager>().btShowMiniSlotMachine();
            }
            else
            {
                PopupConfirm.Show("SlotMachine " + Localization.Get("can_play_mini_game"),
                    objMiniSlotMachine.GetComponent<MiniSlotMachineManager>().btShowMiniSlotMachine);
            }

        }
        else if (maxAuto != -1)
        {
            // With maxAuto 25, the 25th finished spin brings countAuto to 25 and reset ends
            // auto-play.
            countAuto++;
            if (countAuto >= maxAuto)
            {
                reset();
            }
        }

        if (bingoList.Count > 0)
        {
            isHighlight = true;
            // Passing Count + 1 runs the highlight step once per winning line, 0.3 s apart, and
            // then runs the closing step once.
            StartCoroutine(RepeatAction(0.3f, bingoList.Count + 1, () =>
            {
                //Show
                if (cameraEffectLine.gameObject.activeSelf)
                {
                    // baseX 0 and baseY 2 shift payline rows onto tile indexes; nothing is
                    // highlighted while the line camera is hidden.
                    DisplayHighlight(0, 2);
                }
            }, () =>
            {
            }, () =>
            {
                // The closing step clears the highlight and then either shows the free-spin
                // summary or starts the next auto spin after 1 s.
                WIN_NUMBER++;
                if (cameraEffectLine.gameObject.activeSelf)
                {
                    ClearHighlight();
                }
                if (statusEndFreeRoll)
                {
                    string contenMessage = "SlotMachine " + Localization.Get("free_spin_result") + totalWinEndFree.ToString() + " " + NameTypeMoney.Get(typeMoneyRoll);
                    PopupConfirm.Show(contenMessage, btOkPopUpEndFreeRoll);
                    if (PopupConfirm.instance != null)
                    {
                        // The summary popup is asked to close itself via WaitClose(3).
                        PopupConfirm.instance.WaitClose(3);
                    }
                    statusEndFreeRoll = false;
                    if (isAuto)
                    {
                        // The popup's OK button can also call RollRequest; the locked/isRolling
                        // guard there keeps only the first call from sending.
                        StartCoroutine(Instance.DelayAction(1f, () =>
                        {
                            RollRequest();
                        }));
                    }
                }
                else if (isAuto)
                {
                    StartCoroutine(Instance.DelayAction(1f, () =>
                    {
                        RollRequest();
                    }));
                }
            }));
        }
        else
        {
            // With no winning line, the same summary or next auto spin follows at once, without a
            // highlight cycle.
            LOSE_NUMBER++;
            if (statusEndFreeRoll)
            {
                string contenMessage = "SlotMachine " + Localization.Get("free_spin_result") + totalWinEndFree.ToString() + " " + NameTypeMoney.Get(typeMoneyRoll);
                PopupConfirm.Show(contenMessage, btOkPopUpEndFreeRoll);
                if (PopupConfirm.instance != null)
                {
                    PopupConfirm.instance.WaitClose(3);
                }
                statusEndFreeRoll = false;
                if (isAuto)
                {
                    StartCoroutine(Instance.DelayAction(1f, () =>
                    {
                        RollRequest();
                    }));
                }
            }
            else if (isAuto)
            {
                StartCoroutine(Instance.DelayAction(1f, () =>
                {
                    RollRequest();
                }));
            }
        }
        if (totalWinValue > 0)
        {
            StartCoroutine(DelayAction(0.1f, () =>
            {
            }));
        }
    }
    /// <summary>
    /// bt ok pop up end free roll
    /// </summary>
    public void btOkPopUpEndFreeRoll()
    {
        // Hides the free-spin summary and keeps auto-play going if it is still running.
        if (PopupConfirm.instance != null)
        {
            PopupConfirm.instance.hide();
        }
        if (isAuto)
        {
            RollRequest();
        }
    }
    /// <summary>
    /// Clear light
    /// </summary>
    public void ClearHighlight()
    {
        // Only stops the highlight cycle; the tile marks stay until ClearChoice.
        isHighlight = false;
        highlightCounter = 0;
    }
    /// <summary>
    /// Show Effect item Win
    /// </summary>
    /// <param name="baseX"></param>
    /// <param name="baseY"></param>
    private void DisplayHighlight(int baseX, int baseY)
    {
        // Each call shows one winning line. With 3 wins and highlightCounter 4, it shows entry 4 %
        // 3 = 1.
        if (!isHighlight)
            return;
        if (bingoList.Count < 1)
        {
            return;
        }

        int counter = highlightCounter % bingoList.Count;
        int line = bingoList[counter];
        int matchCount = countList[counter];
        List<Vector3> effectPos = new List<Vector3>();

        
        for (int i = 0; i < totalCol; i++)
        {
            int lineTile = PayData.line[line, i];
            Tile lineTileScript = lineList[i + baseX]._items[lineTile + baseY];
            Vector3 position = new Vector3(lineTileScript.transform.position.x, lineTileScript.transform.position.y, 1f);
            effectPos.Add(position);
        }

        // Only the first matchCount columns of the payline are marked, for 0.2 on each tile.
        for (int i = 0; i < matchCount; ++i)
        {
            int lineTile = PayData.line[line, i];
            Tile lineTileScript = lineList[i + baseX]._items[lineTile + baseY];
            lineTileScript.ShowChoice(0.2f);
        }

        highlightCounter++;
    }

    public void ClearChoice()
    {
        ClearHighlight();
        // Unmarks every tile in every column, so it must not run before InitArena has filled
        // lineList.
        foreach (Line ln in lineList)
        {
            foreach (Tile tile in ln._items)
            {
                tile.UnSetChoice();
            }
        }
    }
    /// <summary>
    /// Go to the game lobby
    /// </summary>
    public void GoMenu()
    {
    }
    #endregion

    /// <summary>
    /// Close this game
    /// </summary>
    public void OnCloseGame()
    {
        // Closing an already hidden game does nothing.
        if (!gameObject.activeSelf)
            return;
        if (isAuto)
        {
            // During auto-play the board is moved off-screen and the line camera is hidden, so
            // auto spins keep running; the join response turns the camera back on.
            gameObject.transform.localPosition = new Vector3(10000, 10000, 0);
            cameraEffectLine.gameObject.SetActive(false);
        }
        else
        {
            restartStatus();
            reset();
        }

        // Without auto-play, all state is cleared first, and the board is hidden in both cases.
        MiniGameManager.Instance.HideGameBoard((GameCode)Code);
    }
}
