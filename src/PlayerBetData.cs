/*
 * Plain record of one player's bet in a round: currency, side, and amounts bet, refunded and won,
 * with Ip and time empty by default.
 */
using UnityEngine;

public class PlayerBetData {
    public PlayerBetData()
    {

    }
    public TypeMoney typeMoneyTX
    {
        get;
        set;
    }
    public BetType typeBetTX
    {
        get;
        set;
    }
    public int id;
    public string DisplayName;
    public long valueBet;
    public long hoanTien;
    public long win;
    public string Ip = string.Empty;
    public string time = string.Empty;
}
