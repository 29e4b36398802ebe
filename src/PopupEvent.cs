/// <summary>
/// The events popup, made from the "PopupEvent" prefab on first use.
/// </summary>
public class PopupEvent : PopupBase
{
    public static PopupEvent instance;

    public static void Open()
    {
        instance = Get(instance, "PopupEvent");
        instance.Show();
    }
}
