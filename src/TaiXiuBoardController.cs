/*
 * Singleton game controller that keeps board state for up to two currencies and routes server
 * replies to the UI. OnOperationResponse dispatches by sub-operation code, and board updates
 * unpack parallel arrays into separate Zen and Gold fields. UpdateBoardStatus then pushes the set
 * for curentTypeMoney to TaiXiuManager. Bets are range-checked locally before MBetTaiXiu sends
 * them. History replies are cached in zenHistorys, goldHistorys, playerZenHistory and
 * playerGoldHistory and shown through PhiensManager and HistoryPlayerTX. boardRunType is shared
 * state: it fixes the array indexes and decides which currencies the tabs and toggle offer.
 */
using System;
using System.Collections.Generic;
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;
using Assets.Kp.GameTaiXiu;
public class TaiXiuBoardController : UnityEngine.MonoBehaviour, IGame
{

    /// <summary>
    /// Set in Awake; HistoryPlayerTX and the history views reach the controller through it.
    /// </summary>
    public static TaiXiuBoardController Instance;

    public int Code { get; set; }
    public string Name { get; set; }
    public bool Enable { get; set; }
    public int Sort { get; set; }
    public string Icon { get { return "icon_game_ba_cay"; } set { } }


    /// <summary>
    /// Round phase taken from slot 2 of the latest board update and passed unchanged to
    /// ShowBoardInfo.
    /// </summary>
    StatusWait boardStatus;

    int TimeCount { get; set; }

    long PhienId { get; set; }

    /// <summary>
    /// Zen and Gold copies of each board value are kept side by side, so btChangeTypeMoney can
    /// switch the view from cached values without a new request.
    /// </summary>
    int NumberPlayerTaiZen { get; set; }

    int NumberPlayerXiuZen { get; set; }

    long TotalBetTaiZen { get; set; }

    long TotalBetXiuZen { get; set; }

    int NumberPlayerTaiGold { get; set; }

    int NumberPlayerXiuGold { get; set; }

    long TotalBetTaiGold { get; set; }

    long TotalBetXiuGold { get; set; }

    /// <summary>
    /// Currency whose values the board shows. It is set to Zen on the 400 reply, forced to Gold
    /// when Zen is not running, and cycled by btChangeTypeMoney.
    /// </summary>
    public TypeMoney curentTypeMoney { get; set; }

    public long valueBetTai
    {
        get;
        set;
    }

    public long valueBetXiu
    {
        get;
        set;
    }

    public long MoneyZen
    {
        get;
        set;
    }

    public long MoneyGold
    {
        get;
        set;
    }
   
    int xucxac1Zen
    {
        get;
        set;
    }
   
    int xucxac2Zen
    {
        get;
        set;
    }

    int xucxac3Zen
    {
        get;
        set;
    }

    int xucxac1Gold
    {
        get;
        set;
    }

    int xucxac2Gold
    {
        get;
        set;
    }

    int xucxac3Gold
    {
        get;
        set;
    }

    /// <summary>
    /// Minimums come from slot 13 of the board update. BetZenMax and BetGoldMax are filled only in
    /// betTaiXiuRequest, from the current balance.
    /// </summary>
    long BetZenMin
    {
        get;
        set;
    }
    long BetGoldMin
    {
        get;
        set;
    }

    long BetZenMax
    {
        get;
        set;
    }
    long BetGoldMax
    {
        get;
        set;
    }
    long myBetTaiZen
    {
        get;
        set;
    }
    long myBetXiuZen
    {
        get;
        set;
    }

    long myBetTaiGold
    {
        get;
        set;
    }
    long myBetXiuGold
    {
        get;
        set;
    }
    /// <summary>
    /// Currencies running this round, in server order. This order fixes the index into every
    /// per-currency array.
    /// </summary>
    public List<TypeMoney> boardRunType = new List<TypeMoney>();

    List<ItemInfoPhien> listHistoryPhien = new List<ItemInfoPhien>();

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static Mine events from calling
    /// this board while it is disabled.
    /// </summary>
    void OnEnable()
    {
        Mine.OnZenChange += OnBalanceChangeTaiXiu;
        Mine.OnGoldChange += OnBalanceChangeTaiXiu;
    }
    void OnDisable()
    {
        Mine.OnZenChange -= OnBalanceChangeTaiXiu;
        Mine.OnGoldChange -= OnBalanceChangeTaiXiu;
    }
    void Awake()
    {
        Instance = this;
        Code = (int)GameCode.TAI_XIU;
    }

    /// <summary>
    /// Both balance events share this handler. It always redraws the balance of the shown currency,
    /// whichever one changed.
    /// </summary>
    void OnBalanceChangeTaiXiu()
    {
        TaiXiuManager.Instance.txMoneyInGame.text = Instance.curentTypeMoney == TypeMoney.Gold ? AppUtils.FormatMoney(Mine.Gold) : AppUtils.FormatMoney(Mine.Zen);
    }

    /// <summary>
    /// The acceptance reply is read as a full board snapshot, so it goes through OnUpdateBoard
    /// before the toast.
    /// </summary>
    public void OnBetSucces(ExitGames.Client.Photon.OperationResponse operation_response)
    {
        OnUpdateBoard(operation_response);
        PopupToast.Show("Thành công");
    }
    /// <summary>
    /// Reads slots 1 to 15 of the response by byte key. Each cast needs the exact boxed type (long,
    /// int, int[] or long[]), or it throws InvalidCastException.
    /// </summary>
    protected void OnUpdateBoard(ExitGames.Client.Photon.OperationResponse operation_response)
    {
        PhienId = (long)operation_response[(byte)1];

        boardStatus = (StatusWait)operation_response[(byte)2];

        TimeCount = (int)operation_response[(byte)3];

        // Slot 4 lists the running currencies as ints. The list is rebuilt from it on every
        // update, so a currency the server drops stops being read.
        int[] arType = (int[])operation_response[(byte)4];

        boardRunType.Clear();
        foreach (var item in arType)
        {
            boardRunType.Add((TypeMoney)item);
        }

        int[] arrNumberPlayerTai = (int[])operation_response[(byte)5];

        long[] arrTotalBetTai = (long[])operation_response[(byte)6];

        int[] arrNumberPlayerXiu = (int[])operation_response[(byte)7];

        long[] arrTotalBetXiu = (long[])operation_response[(byte)8];


        int[] arrXucxac1 = (int[])operation_response[(byte)9];

        int[] arrXucxac2 = (int[])operation_response[(byte)10];

        int[] arrXucxac3 = (int[])operation_response[(byte)11];

        long[] arrMoney = (long[])operation_response[(byte)12];

        long[] arrBetMin = (long[])operation_response[(byte)13];

        long[] arrMybetTai = (long[])operation_response[(byte)14];

        long[] arrMybetXiu = (long[])operation_response[(byte)15];



        // The code takes Zen at index 0 and Gold at index 1 when both run. Example: arType {Gold}
        // moves index_Gold to 0, while {Zen, Gold} keeps 0 and 1.
        int index_Zen = 0;
        int index_Gold = 1;
        if (IsRunForTypeMoney(TypeMoney.Zen) == false)
        {
            index_Gold = 0;
            curentTypeMoney = TypeMoney.Gold;
        }

        // Each local balance is overwritten with the server value only while its currency runs.
        //Zen
        if (IsRunForTypeMoney(TypeMoney.Zen) == true)
        {
            NumberPlayerTaiZen = arrNumberPlayerTai[index_Zen];

            TotalBetTaiZen = arrTotalBetTai[index_Zen];

            NumberPlayerXiuZen = arrNumberPlayerXiu[index_Zen];

            TotalBetXiuZen = arrTotalBetXiu[index_Zen];

            xucxac1Zen = arrXucxac1[index_Zen];

            xucxac2Zen = arrXucxac2[index_Zen];

            xucxac3Zen = arrXucxac3[index_Zen];

            MoneyZen = arrMoney[index_Zen];

            BetZenMin = arrBetMin[index_Zen];

            myBetTaiZen = arrMybetTai[index_Zen];

            myBetXiuZen = arrMybetXiu[index_Zen];

            Mine.Zen = MoneyZen;
        }
        //Gold
        if (IsRunForTypeMoney(TypeMoney.Gold) == true)
        {
            NumberPlayerTaiGold = arrNumberPlayerTai[index_Gold];

            NumberPlayerXiuGold = arrNumberPlayerXiu[index_Gold];

            TotalBetTaiGold = arrTotalBetTai[index_Gold];

            TotalBetXiuGold = arrTotalBetXiu[index_Gold];

            xucxac1Gold = arrXucxac1[index_Gold];

            xucxac2Gold = arrXucxac2[index_Gold];

            xucxac3Gold = arrXucxac3[index_Gold];

            MoneyGold = arrMoney[index_Gold];

            BetGoldMin = arrBetMin[index_Gold];

            myBetTaiGold = arrMybetTai[index_Gold];

            myBetXiuGold = arrMybetXiu[index_Gold];

            Mine.Gold = MoneyGold;
        }

        // Runs only after all fields are set, so the board gets one consistent snapshot.
        UpdateBoardStatus();
    }

    /// <summary>
    /// Picks the cached Zen or Gold set for curentTypeMoney, and any other value shows nothing. The
    /// balance is read from Mine rather than MoneyZen or MoneyGold, so a later balance change
    /// appears on the next call.
    /// </summary>
    private void UpdateBoardStatus()
    {
        if(curentTypeMoney == TypeMoney.Zen)
        {
            TaiXiuManager.Instance.ShowBoardInfo(PhienId, boardStatus, TimeCount, curentTypeMoney, NumberPlayerTaiZen, TotalBetTaiZen, NumberPlayerXiuZen, TotalBetXiuZen, xucxac1Zen, xucxac2Zen, xucxac3Zen, Mine.Zen, myBetTaiZen, myBetXiuZen);
            
        }
        else if(curentTypeMoney == TypeMoney.Gold)
        {
            TaiXiuManager.Instance.ShowBoardInfo(PhienId, boardStatus, TimeCount, curentTypeMoney, NumberPlayerTaiGold, TotalBetTaiGold, NumberPlayerXiuGold, TotalBetXiuGold, xucxac1Gold, xucxac2Gold, xucxac3Gold, Mine.Gold, myBetTaiGold, myBetXiuGold);
        }
    }

    /// <summary>
    /// The amount must lie within [minimum, current balance] for the chosen currency, and the TAI
    /// and XIU branches run identical checks. Example: with BetZenMin 1000 and Mine.Zen 5000, a bet
    /// of 500 shows the minimum toast and returns, and 6000 shows zen_overflow. The Gold minimum is
    /// set to 1 here, replacing the slot-13 value.
    /// </summary>
    public void betTaiXiuRequest(TypeMoney typeMoney,long valuebet,BetType betType)
    {
        if (betType == BetType.TAI)
        {
            if (typeMoney == TypeMoney.Zen)
            {
                BetZenMax = Mine.Zen;
                if (valuebet >= BetZenMin && valuebet <= BetZenMax)
                {
                    
                }
                else
                {
                    if (valuebet < BetZenMin)
                    {
                        PopupToast.Show(Localization.Get("small_than_bet_min") + " " + BetZenMin.ToString());
                    }
                    else
                    {
                        PopupToast.Show(Localization.Get("zen_overflow"));
                    }

                    return;
                }
            }
            else if (typeMoney == TypeMoney.Gold)
            {
                BetGoldMax = Mine.Gold;
                BetGoldMin = 1;
                if (valuebet >= BetGoldMin && valuebet <= BetGoldMax)
                {

                }
                else
                {
                    if (valuebet < BetGoldMin)
                    {
                        PopupToast.Show(Localization.Get("small_than_bet_min") + " " + BetGoldMin.ToString());
                    }
                    else
                    {
                        PopupToast.Show(Localization.Get("gold_overflow"));
                    }
                   
                    return;
                }
            }
        }
        else if (betType == BetType.XIU)
        {
            if (typeMoney == TypeMoney.Zen)
            {
                BetZenMax = Mine.Zen;
                if (valuebet >= BetZenMin && valuebet <= BetZenMax)
                {

                }
                else
                {
                    if (valuebet < BetZenMin)
                    {
                        PopupToast.Show(Localization.Get("small_than_bet_min") + " " + BetZenMin.ToString());
                    }
                    else
                    {
                        PopupToast.Show(Localization.Get("zen_overflow"));
                    }

                    return;
                }
            }
            else if (typeMoney == TypeMoney.Gold)
            {
                BetGoldMax = Mine.Gold;
                BetGoldMin = 1;
                if (valuebet >= BetGoldMin && valuebet <= BetGoldMax)
                {

                }
                else
                {
                    if (valuebet < BetGoldMin)
                    {
                        PopupToast.Show(Localization.Get("small_than_bet_min") + " " + BetGoldMin.ToString());
                    }
                    else
                    {
                        PopupToast.Show(Localization.Get("gold_overflow"));
                    }
                    return;
                }
            }
        }
        // Reached when the amount passed, or when betType or typeMoney matched none of the
        // branches above.
        MBetTaiXiu(typeMoney, valuebet, betType);
    }
    /// <summary>
    /// Keys 1 to 3 carry currency, amount and side. Keys 102 and 103 carry the game code and
    /// sub-operation, the same pair every request here uses.
    /// </summary>
    public void MBetTaiXiu(TypeMoney type, long valueBet, BetType betType)
    {
        UnityEngine.Debug.Log("M_BET_TAI_XIU");
        MiniGameManager.SendMessage(new Dictionary<byte, object>()
        {
                { (byte)1, type },
                { (byte)2, valueBet },
                { (byte)3, betType },

                { (byte)102, Code },
                { (byte)103, 445 }
        });
        UnityEngine.Debug.Log("request bet tai xiu " + valueBet);
    }

    public void btCloseTaiXiu()
    {
        OnCloseGame();
    }

    /// <summary>
    /// Cycles to the next running currency and wraps to the first. Example: with {Zen, Gold} and
    /// Gold shown, index 1 becomes 2 and wraps to 0, which is Zen. If the current currency is not
    /// listed, FindIndex gives -1 and the step lands on 0. The board is only redrawn from cache; no
    /// request is sent.
    /// </summary>
    public void btChangeTypeMoney()
    {
        if(boardRunType.Count <= 1)
        {
            return;
        }
        int index = boardRunType.FindIndex((v) => { return v == curentTypeMoney; });
        index++;
        if(index >= boardRunType.Count)
        {
            index = 0;
        }
        curentTypeMoney = boardRunType[index];
        UpdateBoardStatus();
    }
    public void OnEvent(ExitGames.Client.Photon.EventData photonEvent)
    {
    }

    /// <summary>
    /// The index refers to a position in the cached history of that currency; a negative or
    /// out-of-range index shows nothing.
    /// </summary>
    public void ShowPhienHistoryByIndex(TypeMoney money,int index)
    {
        if (index < 0)
            return;
        object[] history = money == TypeMoney.Gold ? goldHistorys : zenHistorys;

        if (history == null || history.Length <= index)
            return;

        TaiXiuManager.Instance.chiTietPhien.Show(true);
        TaiXiuManager.Instance.chiTietPhien.ShowData((object[])history[index], index);

    }
    /// <summary>
    /// Strip row i was built from history entry i in CreateList, so a row's position maps to its
    /// history entry. An id missing from the strip gives -1, which ShowPhienHistoryByIndex ignores.
    /// </summary>
    public void ShowPhienHistoryByPhienId(TypeMoney money,long phienId)
    {
        int index = PhiensManager.Instance.listResultPhien.FindIndex((itemResultPhien v) => { return v.idPhien == phienId; });
        ShowPhienHistoryByIndex(money, index);
    }
    /// <summary>
    /// Sub-operation codes not listed are logged and ignored.
    /// </summary>
    public void OnOperationResponse(int subOperationCode, ExitGames.Client.Photon.OperationResponse operationResponse)
    {
        UnityEngine.Debug.Log("----" + TaiXiuTag.GetTagName(subOperationCode));
        switch (subOperationCode)
        {
            case 400:
                // The view resets to Zen before OnUpdateBoard, which switches it to Gold if Zen is
                // not running.
                curentTypeMoney = TypeMoney.Zen;
                MiniGameManager.Instance.ShowGameBoard((GameCode)this.Code);
                OnUpdateBoard(operationResponse);
                PopupLoading.Hide();
                // Then asks for the round history (449, answered by 406).
                MiniGameManager.SendMessage(new Dictionary<byte, object>()
                {
                    { (byte)102, Code },
                    { (byte)103, 449 }
                });
                break;
            case 401:
                OnUpdateBoard(operationResponse);
                PopupLoading.Hide();
                break;
            case 402:
                OnBetSucces(operationResponse);
                // Clearing the flag makes the next GetPlayerHistory fetch again instead of showing
                // the cache.
                isPlayerHistoryRequested = false;
                PopupLoading.Hide();
                break;
            case 403:
                // A refund is applied only while the board is active and the refund is in the
                // shown currency. The side's bet label gets the updated bet, and the refund shows
                // as a plus amount. PopupLoading.Hide runs in every case.
                if (this.gameObject.activeSelf)
                {
                    long hoanTien = (long)operationResponse[(byte)1];
                    long myUpdateBet = (long)operationResponse[(byte)2];
                    TypeMoney typeMoney = (TypeMoney)operationResponse[(byte)3];
                    BetType betType = (BetType)operationResponse[(byte)4];
                    if (typeMoney == curentTypeMoney)
                    {
                        TaiXiuManager.Instance.SetStatusBoard("HOÀN TIỀN", 1);
                        if (betType == BetType.TAI)
                        {
                            TaiXiuManager.Instance.txValueBetTai.text = AppUtils.FormatMoney(myUpdateBet);
                            TaiXiuManager.Instance.ShowTextPlusMoney( "+"+ AppUtils.FormatMoney(hoanTien));
                        }
                        else if (betType == BetType.XIU)
                        {
                            TaiXiuManager.Instance.txValueBetXiu.text = AppUtils.FormatMoney(myUpdateBet);
                            TaiXiuManager.Instance.ShowTextPlusMoney("+" + AppUtils.FormatMoney(hoanTien));
                        }
                    }
                }
                PopupLoading.Hide();
                break;
            case 404:
                // A win is shown only for the displayed currency, and no loading popup is hidden
                // here.
                long winValue = (long)operationResponse[(byte)1];
                TypeMoney winTypeMoney = (TypeMoney)operationResponse[(byte)2];
                if (winTypeMoney == curentTypeMoney)
                {
                    TaiXiuManager.Instance.ShowTextPlusMoney("+" + AppUtils.FormatMoney(winValue));
                }
                break;
            case 406:
                OnReceiveHistory(operationResponse);
                PopupLoading.Hide();
                break;
            case 405:
                OnReceivePlayerHistory(operationResponse);
                PopupLoading.Hide();
                break;
        }
    }

    /// <summary>
    /// Returns early when the manager is missing or the board is inactive, so closing an already
    /// hidden board sends nothing.
    /// </summary>
    public void OnCloseGame()
    {
        if(TaiXiuManager.Instance == null)
            return;
         
        if (!this.gameObject.activeSelf)
            return;
        MiniGameManager.SendMessage(new Dictionary<byte, object>()
                {
                   
                    { (byte)102, Code},
                    { (byte)103, 446 },
                });
        TaiXiuManager.Instance.ResetTaiXiu();
        MiniGameManager.Instance.HideGameBoard((GameCode)this.Code);
    }

    bool IsRunForTypeMoney(TypeMoney type)
    {
        return boardRunType.Exists((v) => { return v == type; });
    }


    /// <summary>
    /// Round histories per currency from the last 406 reply. Each entry is an object[] for one
    /// round, in the same order as the result strip.
    /// </summary>
    public object[] zenHistorys;

    public object[] goldHistorys;

    public object[] playerZenHistory;

    public object[] playerGoldHistory;
   
    /// <summary>
    /// Slot 1 holds one history array per running currency, indexed as in OnUpdateBoard, and a
    /// currency that is not running keeps its previous cache. The strip is rebuilt only for the
    /// shown currency.
    /// </summary>
    public void OnReceiveHistory(ExitGames.Client.Photon.OperationResponse response)
    {
        int index_Zen = 0;
        int index_Gold = 1;

        object[] arrhistorys = (object[])response[(byte)1];

        if (IsRunForTypeMoney(TypeMoney.Zen) == false)
        {
            index_Gold = 0;
        }

        if(IsRunForTypeMoney(TypeMoney.Zen) == true)
        {
            zenHistorys = (object[])arrhistorys[index_Zen];
        }

        if (IsRunForTypeMoney(TypeMoney.Gold) == true)
        {
            goldHistorys = (object[])arrhistorys[index_Gold];
        }


        if (curentTypeMoney == TypeMoney.Zen)
        {
            PhiensManager.Instance.CreateList(zenHistorys);
        }
        else
        {
            PhiensManager.Instance.CreateList(goldHistorys);
        }
    }

    public TaiXiuRanking taiXiuRanking;

    public HistoryPlayerTX historyPlayerTx;
    /// <summary>
    /// Once set, GetPlayerHistory shows cached data until a bet success (402) clears it.
    /// </summary>
    bool isPlayerHistoryRequested = false;
    /// <summary>
    /// The first call sends 448 and shows loading, and later calls redraw from cache. The flag is
    /// set on send, so a second call before the reply shows whatever the cache holds then.
    /// </summary>
    public void GetPlayerHistory()
    {
        if (isPlayerHistoryRequested == true)
        {
            ShowPlayerHistory(curentTypeMoney);
        }
        else
        {
            MiniGameManager.SendMessage(new Dictionary<byte, object>()
            {
                { (byte)102, Instance.Code},
                { (byte)103, 448 },

            });
            isPlayerHistoryRequested = true;
            PopupLoading.Show(true);
        }
    }
    /// <summary>
    /// Unlike OnReceiveHistory, this reads fixed slots, 0 for Zen and 1 for Gold, regardless of
    /// boardRunType.
    /// </summary>
    public void OnReceivePlayerHistory(ExitGames.Client.Photon.OperationResponse response)
    {
        object[] arrPlayerHistory = (object[])response[(byte)1];
       playerZenHistory = (object[])arrPlayerHistory[0];
       playerGoldHistory = (object[])arrPlayerHistory[1];

        ShowPlayerHistory(curentTypeMoney);
    }
    /// <summary>
    /// Any money other than Zen selects the Gold cache. A null cache gives an empty list in
    /// ShowHistory, and the HistoryPlayerTX tabs call back here to switch currency.
    /// </summary>
    public void ShowPlayerHistory(TypeMoney money)
    {
        object[] history = money == TypeMoney.Zen ? playerZenHistory : playerGoldHistory;
        TaiXiuManager.Instance.historyPlayerGrp.ShowHistory(history,money);
        TaiXiuManager.Instance.historyPlayerGrp.Show(true);
    }
   
}
