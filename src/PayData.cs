namespace Assets.Kp.BaseMiniGame.Games.SlotMachineCommon
{
    /// <summary>
    /// Slot machine pay table: symbol count, bet per line for each bet index, and the 50 paylines
    /// as the row (0 top .. 2 bottom) that each line takes on each of the 5 reels.
    /// </summary>
    public static class PayData
    {
        public static int totalSymbols = 8;

        public static int[] betting = { 100, 500, 1000, 5000, 10000 };

        public static int[,] line = MakeLines();

        /// <summary>
        /// Payline i reads row (i / 3^reel) % 3 on each reel, the base-3 digits of i, so the 50
        /// lines are all different; e.g. line 5 is rows 2, 1, 0, 0, 0.
        /// </summary>
        static int[,] MakeLines()
        {
            int[,] lines = new int[50, 5];
            for (int i = 0; i < 50; i++)
            {
                for (int reel = 0, power = 1; reel < 5; reel++, power *= 3)
                {
                    lines[i, reel] = (i / power) % 3;
                }
            }
            return lines;
        }
    }
}
