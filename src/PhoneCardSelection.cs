/*
 * A button that sends its inspector-set card type to PopupChargeCard.instance.
 */
using UnityEngine;

public class PhoneCardSelection : MonoBehaviour {

    public VippayCard_CardInfo.CardType Selection;

    public void OnClick() {
        PopupChargeCard.instance.onSelectSmsType(Selection);
    }
}
