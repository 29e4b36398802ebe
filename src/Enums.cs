// The game's own enums. Values with evidence (shared/DESIGN.md): TypeMoney (Gold 1, Zen 2, as
// UpDownRanking asks for them), GameCode.TAI_XIU (10, TaiXiuBoardController.Code), CardSuit and
// CardRank (CCard's decoding). Enums whose members the sources never name are left empty.

public enum TypeMoney
{
    None = 0,
    Gold = 1,
    Zen = 2
}

public enum GameCode
{
    NONE,
    BA_CAY,
    PHOM,
    TIEN_LEN_MIEN_NAM,
    SAM,
    POKER,
    XOC_DIA,
    MINI_DEFAULT,
    MINI_POKER,
    TAI_XIU = 10,
    TOM_CUA_CA,
    SLOT_MACHINE,
    UP_DOWN
}

public enum RoomType { BINH_DAN }

public enum CardRank { ACE, TWO, THREE, FOUR, FIVE, SIX, SEVEN, EIGHT, NINE, TEN, JACK, QUEEN, KING }

public enum CardSuit { SPADE, CLUB, DIAMOND, HEART }

public enum TypeBoard { DEFAULT, HAI_NGUOI }

public enum BetType { TAI, XIU }

/// <summary>Names are persisted in PlayerPrefs "LastLogin".</summary>
public enum LoginType { NORMAL, FACEBOOK, QUICK }

public enum ScreenCode { LOGIN, REGISTER, LOBBY, LIST_BOARD, LIST_MINI_GAMES }

public enum PlatformCode { ANDROID }

public enum CardColor { }

public enum BoardStatus { }

public enum TypeMail { }

public enum RoomStatus { }

public enum PlayerStatus { }

public enum TelcoCode { }
