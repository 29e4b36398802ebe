/*
 * Plain holder of bet state for both currencies: a bet sum each for Zen and Gold, plus four flags
 * for which side was bet in each currency, all starting at zero or false.
 */
using UnityEngine;

public class InfoBetTaiXiu{
    public InfoBetTaiXiu()
    {
        sumBetZen = 0;
        sumBetGold = 0;
        isBetGoldTai = false;
        isBetGoldXiu = false;
        isBetZenTai = false;
        isBetZenXiu = false;
    }
    public long sumBetZen
    {
        get;
        set;
    }

    public long sumBetGold
    {
        get;
        set;
    }
    public bool isBetZenTai
    {
        get;
        set;
    }
    public bool isBetZenXiu
    {
        get;
        set;
    }
    public bool isBetGoldXiu
    {
        get;
        set;
    }

    public bool isBetGoldTai
    {
        get;
        set;
    }
   
}
