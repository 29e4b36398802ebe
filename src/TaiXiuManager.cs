using UnityEngine;
using Assets.Kp.GameTaiXiu;

/// <summary>
/// The Tai Xiu board on screen: round, status, countdown, both sides, dice, balance and own bets.
/// </summary>
public class TaiXiuManager : MonoBehaviour
{
    public static TaiXiuManager Instance;

    public UILabel txMoneyInGame;
    public UILabel txValueBetTai;
    public UILabel txValueBetXiu;
    public UILabel txStatus;
    public UILabel txPlusMoney;
    public ChiTietPhien chiTietPhien;
    public HistoryPlayerTX historyPlayerGrp;

    void Awake()
    {
        Instance = this;
    }

    public void ShowBoardInfo(long phienId, StatusWait status, int timeCount, TypeMoney typeMoney, int numberPlayerTai, long totalBetTai,
        int numberPlayerXiu, long totalBetXiu, int xucxac1, int xucxac2, int xucxac3, long money, long myBetTai, long myBetXiu)
    {
        throw new System.NotImplementedException("Mini games and Tai Xiu");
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

    public void ResetTaiXiu()
    {
        throw new System.NotImplementedException("Mini games and Tai Xiu");
    }
}
