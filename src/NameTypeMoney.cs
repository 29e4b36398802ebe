namespace Assets.Kp.BaseMiniGame.Config
{
    /// <summary>
    /// Display name of a currency: Gold is shown as "Xu" and Zen as "Gem", as CoinLabel renames them.
    /// </summary>
    public static class NameTypeMoney
    {
        public static string Get(TypeMoney type)
        {
            switch (type)
            {
                case TypeMoney.Zen: return "Gem";
                case TypeMoney.Gold: return "Xu";
                default: return string.Empty;
            }
        }
    }
}
