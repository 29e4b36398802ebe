/*
 * Gives the text pieces for card sprite names. Each of the thirteen ranks maps to its number or
 * letter, from "A" for ACE through "10" for TEN to "K" for KING, and each of the four suits maps
 * to a short word.
 */
using System.Collections.Generic;

/// <summary>
/// Card sprite names: rank part and suit part, joined as "rank_suit" (CCard.SpriteName).
/// </summary>
public static class GameConfigs
{
    public static Dictionary<CardRank, string> CardRankSprites = new Dictionary<CardRank, string>
    {
        { CardRank.ACE, "A" }, { CardRank.TWO, "2" }, { CardRank.THREE, "3" }, { CardRank.FOUR, "4" },
        { CardRank.FIVE, "5" }, { CardRank.SIX, "6" }, { CardRank.SEVEN, "7" }, { CardRank.EIGHT, "8" },
        { CardRank.NINE, "9" }, { CardRank.TEN, "10" }, { CardRank.JACK, "J" }, { CardRank.QUEEN, "Q" },
        { CardRank.KING, "K" }
    };

    public static Dictionary<CardSuit, string> CardSuitSprites = new Dictionary<CardSuit, string>
    {
        { CardSuit.SPADE, "bich" }, { CardSuit.CLUB, "tep" }, { CardSuit.DIAMOND, "ro" }, { CardSuit.HEART, "co" }
    };
}
