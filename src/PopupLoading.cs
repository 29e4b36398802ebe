/// <summary>
/// The waiting popup shown while a request is out; the flag of Show says whether its spinner shows.
/// </summary>
public class PopupLoading : PopupBase
{
    public static PopupLoading instance;

    public bool showSpinner;

    public static void Show(bool flag)
    {
        instance = Get(instance, "PopupLoading");
        instance.showSpinner = flag;
        instance.Show();
    }

    public static new void Hide()
    {
        if (instance != null)
        {
            ((PopupBase)instance).Hide();
        }
    }
}
