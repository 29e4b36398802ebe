/// <summary>
/// Holder of the charge card type that the SMS options and the card buttons carry.
/// </summary>
public class VippayCard_CardInfo
{
    public enum CardType { }
}
