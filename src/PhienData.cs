/*
 * Plain data record for one round in one currency. It holds the round id, three dice values, time,
 * totals bet and refunded per side, and a per-player bet list for each side. Both lists are null
 * until assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhienData {
    public PhienData()
    {

    }
    public string Id
    {
        get;
        set;
    }
    public TypeMoney typeMoney
    {
        get;
        set;
    }

    public long phienId
    {
        get;
        set;
    }

    public int xucxac1
    {
        get;
        set;
    }

    public int xucxac2
    {
        get;
        set;
    }

    public int xucxac3
    {
        get;
        set;
    }

    public DateTime date
    {
        get;
        set;
    }

    public long TotalBetTai
    {
        get;
        set;
    }

    public long TotalBetXiu
    {
        get;
        set;
    }

    public long TotalHoanTai
    {
        get;
        set;
    }

    public long TotalHoanXiu
    {
        get;
        set;
    }

    public List<PlayerBetData> listBetTai;

    public List<PlayerBetData> listBetXiu;
}
