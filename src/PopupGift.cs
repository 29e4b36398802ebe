/// <summary>
/// The gift popup, made from the "PopupGift" prefab on first use; Show(true) opens it and
/// Show(false) closes it.
/// </summary>
public class PopupGift : PopupBase
{
    public static PopupGift instance;

    public static bool isActiveSelf
    {
        get { return instance != null && instance.gameObject.activeSelf; }
    }

    public static void Show(bool flag)
    {
        instance = Get(instance, "PopupGift");
        if (flag)
            instance.Show();
        else
            instance.Hide();
    }
}
