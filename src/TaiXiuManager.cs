using UnityEngine;
using Assets.Kp.GameTaiXiu;

/// <summary>
/// The Tai Xiu board on screen: round, status, countdown, both sides, dice, balance and own bets,
/// and the bet controls (an amount and a Tai and a Xiu button).
/// </summary>
public class TaiXiuManager : MonoBehaviour
{
    public static TaiXiuManager Instance;

    public UILabel txMoneyInGame;
    public UILabel txValueBetTai;
    public UILabel txValueBetXiu;
    public UILabel txStatus;
    public UILabel txPlusMoney;
    public UILabel txPhien;
    public UILabel txTime;
    public UILabel txNumberPlayerTai;
    public UILabel txNumberPlayerXiu;
    public UILabel txTotalBetTai;
    public UILabel txTotalBetXiu;
    public UILabel txXucxac;
    public UILabel txTypeMoney;
    public InputController inputBet;
    public UIButton btTai;
    public UIButton btXiu;
    public ChiTietPhien chiTietPhien;
    public HistoryPlayerTX historyPlayerGrp;

    float endTime;

    void Awake()
    {
        Instance = this;
        EventDelegate.Set(btTai.onClick, delegate { Bet(BetType.TAI); });
        EventDelegate.Set(btXiu.onClick, delegate { Bet(BetType.XIU); });
    }

    /// <summary>
    /// The typed amount (0 when it is not a number) on the currency shown.
    /// </summary>
    void Bet(BetType betType)
    {
        long value;
        long.TryParse(inputBet.inputBet.value, out value);
        TaiXiuBoardController.Instance.betTaiXiuRequest(TaiXiuBoardController.Instance.curentTypeMoney, value, betType);
    }

    /// <summary>
    /// The countdown runs on from the seconds of the last board update.
    /// </summary>
    void Update()
    {
        txTime.text = System.Math.Max(0, (int)System.Math.Ceiling(endTime - Time.time)).ToString();
    }

    public void ShowBoardInfo(long phienId, StatusWait status, int timeCount, TypeMoney typeMoney, int numberPlayerTai, long totalBetTai,
        int numberPlayerXiu, long totalBetXiu, int xucxac1, int xucxac2, int xucxac3, long money, long myBetTai, long myBetXiu)
    {
        txPhien.text = Localization.Get("phien_") + phienId;
        SetStatusBoard(status.ToString(), 0);
        endTime = Time.time + timeCount;
        txTime.text = timeCount.ToString();
        txTypeMoney.text = typeMoney.ToString();
        txNumberPlayerTai.text = numberPlayerTai.ToString();
        txNumberPlayerXiu.text = numberPlayerXiu.ToString();
        txTotalBetTai.text = AppUtils.FormatMoney(totalBetTai);
        txTotalBetXiu.text = AppUtils.FormatMoney(totalBetXiu);
        txXucxac.text = xucxac1 + " " + xucxac2 + " " + xucxac3;
        txMoneyInGame.text = AppUtils.FormatMoney(money);
        txValueBetTai.text = AppUtils.FormatMoney(myBetTai);
        txValueBetXiu.text = AppUtils.FormatMoney(myBetXiu);
    }

    public void SetStatusBoard(string text, int flag)
    {
        txStatus.text = text;
    }

    public void ShowTextPlusMoney(string text)
    {
        txPlusMoney.text = text;
        txPlusMoney.gameObject.SetActive(true);
    }

    /// <summary>
    /// Empties the board on close: labels, the typed amount, the strip of rounds and the open
    /// detail and history panels.
    /// </summary>
    public void ResetTaiXiu()
    {
        foreach (UILabel label in new UILabel[] { txMoneyInGame, txValueBetTai, txValueBetXiu, txStatus, txPlusMoney, txPhien, txTime,
            txNumberPlayerTai, txNumberPlayerXiu, txTotalBetTai, txTotalBetXiu, txXucxac, txTypeMoney })
        {
            label.text = string.Empty;
        }
        endTime = 0;
        txPlusMoney.gameObject.SetActive(false);
        inputBet.inputBet.value = "0";
        PhiensManager.Instance.CreateList(new object[0]);
        chiTietPhien.Show(false);
        historyPlayerGrp.Show(false);
    }
}
