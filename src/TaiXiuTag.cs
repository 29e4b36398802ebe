/*
 * Turns a Tai Xiu operation tag number into a readable name for log output. Ten known tags, 400 to
 * 406 and 445, 446 and 448, map to fixed names; any other number gives "TAG_" plus the number, so
 * 447 gives "TAG_447".
 */
namespace Assets.Kp.GameTaiXiu
{
    /// <summary>
    /// Names of the Tai Xiu sub-operations, for the log.
    /// </summary>
    public static class TaiXiuTag
    {
        public static string GetTagName(int tag)
        {
            switch (tag)
            {
                case 400: return "JOIN";
                case 401: return "UPDATE_BOARD";
                case 402: return "BET_OK";
                case 403: return "REFUND";
                case 404: return "WIN";
                case 405: return "PLAYER_HISTORY";
                case 406: return "HISTORY";
                case 445: return "BET";
                case 446: return "CLOSE";
                case 448: return "GET_PLAYER_HISTORY";
                default: return "TAG_" + tag;
            }
        }
    }
}
