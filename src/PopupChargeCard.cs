/// <summary>
/// The top-up popup; its card buttons (PhoneCardSelection) choose the card type.
/// </summary>
public class PopupChargeCard : PopupBase
{
    public static PopupChargeCard instance;

    public VippayCard_CardInfo.CardType selectedType;

    void Awake()
    {
        instance = this;
    }

    public void onSelectSmsType(VippayCard_CardInfo.CardType type)
    {
        selectedType = type;
    }
}
