/*
 * Keeps a label showing the player's Zen or Gold balance. isZen picks the currency, and instances
 * inside a board take it from the current bet money type instead. The label refreshes when enabled
 * and whenever Mine raises a change event.
 */
using UnityEngine;

public class MoneyTextNumber : MonoBehaviour
{
    public bool isZen;

    public UILabel myNumber;

    public bool InBoard;

    void Awake()
    {
        if (myNumber == null)
        {
            myNumber = gameObject.GetComponent<UILabel>();
        }

        // Inside a board, the inspector choice is overridden unless the bet type is None.
        if (InBoard && GameController.TypeMoneyBet != TypeMoney.None)
        {
            this.isZen = GameController.TypeMoneyBet == TypeMoney.Zen;
        }

        if (myNumber != null)
        {

            // These handlers are subscribed here and removed in OnDestroy.
            Mine.OnZenChange += OnZenChange;
            Mine.OnGoldChange += OnGoldChange;
            // Both handlers run once to fill the label. Each returns unless it matches isZen, so
            // only one of them writes.
            OnZenChange();
            OnGoldChange();
        }
    }

    void OnDestroy()
    {
        Mine.OnZenChange -= OnZenChange;
        Mine.OnGoldChange -= OnGoldChange;
    }

    void OnEnable()
    {

        this.myNumber.text = AppUtils.FormatMoney(this.isZen ? Mine.Zen : Mine.Gold, true);
    }

    void OnZenChange()
    {
        if (!this.isZen)
        {
            return;
        }

        if (this.myNumber != null)
        {
            this.myNumber.text = AppUtils.FormatMoney(this.isZen ? Mine.Zen : Mine.Gold, true);
        }
    }

    void OnGoldChange()
    {
        if (this.isZen)
        {
            return;
        }

        if (this.myNumber != null)
        {
            this.myNumber.text = AppUtils.FormatMoney(this.isZen ? Mine.Zen : Mine.Gold, true);
        }
    }
}
