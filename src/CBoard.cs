/*
 * Plain data holder describing a board. BoardType defaults to DEFAULT and BetMoneyType to Zen
 * unless they are assigned.
 */
using System;
using UnityEngine;

public class CBoard
{
    public long Id { get; set; }
    public String Name { get; set; }
    public long MoneyRequire { get; set; }
    public int MaxPlayer { get; set; }
    public int NumPlayer { get; set; }

    public TypeBoard BoardType = TypeBoard.DEFAULT;
    public TypeMoney BetMoneyType = TypeMoney.Zen;
}
