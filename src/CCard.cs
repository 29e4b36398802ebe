/*
 * Turns an integer card value into a rank and suit, with a different numbering for each game code,
 * and builds a sprite name from the two. The constructor fills Value, Index, Rank and Suit and
 * clears Selected. Id and Color are left for callers to set. Game codes with no branch below leave
 * Rank and Suit at their defaults.
 */
using UnityEngine;

public class CCard
{
	public int Id {get;set;}
	public int Index {get;set;}
	public int Value {get;set;}
	public CardRank Rank { get; set; }
	public CardSuit Suit { get; set; }
	public CardColor Color { get; set; }

	public string SpriteName
	{
		get
		{
			// Joins the rank and suit lookups with an underscore, so both tables need an entry for
			// this card's Rank and Suit.
			return GameConfigs.CardRankSprites[Rank] + "_" + GameConfigs.CardSuitSprites[Suit];
		}
	}

	public bool Selected { get; set; }

    public CCard(GameCode game_id, int value, int index)
	{
		Value = value;
        Index = index;
        Selected = false;

        if (game_id == GameCode.BA_CAY)
        {
            // Value 100 is a special case that maps to the ace of diamonds.
            if(value == 100)
            {
                Rank = CardRank.ACE;
                Suit = CardSuit.DIAMOND;
            }
            else
            {
                // Nine ranks per suit: value 12 gives rank index 11 % 9 = 2 and suit group 11 / 9
                // = 1, which is club. Here heart comes before diamond, unlike the other games.
                Rank = (CardRank)((value-1) % 9);
                int suitGroup = (value - 1) / 9;
                if (suitGroup == 0)
                {
                    Suit = CardSuit.SPADE;
                }
                else if (suitGroup == 1)
                {
                    Suit = CardSuit.CLUB;
                }
                else if (suitGroup == 2)
                {
                    Suit = CardSuit.HEART;
                }
                else if (suitGroup == 3)
                {
                    Suit =CardSuit.DIAMOND;
                }
            }
        }
        else if(game_id == GameCode.TIEN_LEN_MIEN_NAM)
        {
            // Four consecutive values share a rank, and value % 4 picks the suit. The +2 shifts
            // the rank index, so value 0 is rank index 2 of spade and value 44 wraps to (11 + 2) %
            // 13 = 0.
            Rank = (CardRank)(((value / 4) + 2) % 13);
            int suitIndex = value % 4;
            if (suitIndex == 0)
            {
                Suit = CardSuit.SPADE;
            }
            else if (suitIndex == 1)
            {
                Suit = CardSuit.CLUB;
            }
            else if (suitIndex == 2)
            {
                Suit = CardSuit.DIAMOND;
            }
            else if (suitIndex == 3)
            {
                Suit = CardSuit.HEART;
            }
        }
        else if (game_id == GameCode.SAM)
        {
            // Same mapping as the previous branch.
            Rank = (CardRank)(((value / 4) + 2) % 13);
            int suitIndex = value % 4;
            if (suitIndex == 0)
            {
                Suit = CardSuit.SPADE;
            }
            else if (suitIndex == 1)
            {
                Suit = CardSuit.CLUB;
            }
            else if (suitIndex == 2)
            {
                Suit = CardSuit.DIAMOND;
            }
            else if (suitIndex == 3)
            {
                Suit = CardSuit.HEART;
            }
        }
        else if (game_id == GameCode.PHOM)
        {
            // No offset here: value 0 is rank index 0, and value 51 is rank index 12 of heart.
            Rank = (CardRank)((value / 4) % 13);

            int suitIndex = value % 4;
            if (suitIndex == 0)
            {
                Suit = CardSuit.SPADE;
            }
            else if (suitIndex == 1)
            {
                Suit = CardSuit.CLUB;
            }
            else if (suitIndex == 2)
            {
                Suit = CardSuit.DIAMOND;
            }
            else if (suitIndex == 3)
            {
                Suit = CardSuit.HEART;
            }

        }
        else if (game_id == GameCode.POKER)
        {
            // An offset of one: value 0 is rank index 1, and value 48 wraps to (12 + 1) % 13 = 0.
            Rank = (CardRank)(((value / 4) + 1) % 13);

            int suitIndex = value % 4;

            if (suitIndex == 0)
            {
                Suit = CardSuit.SPADE;
            }
            else if (suitIndex == 1)
            {
                Suit = CardSuit.CLUB;
            }
            else if (suitIndex == 2)
            {
                Suit = CardSuit.DIAMOND;
            }
            else if (suitIndex == 3)
            {
                Suit = CardSuit.HEART;
            }
        }
	}
}
