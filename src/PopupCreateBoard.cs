/// <summary>
/// The create-board popup, made from the "PopupCreateBoard" prefab on first use; Show(true) opens
/// it and Show(false) closes it.
/// </summary>
public class PopupCreateBoard : PopupBase
{
    public static PopupCreateBoard instance;

    public static void Show(bool flag)
    {
        if (instance == null)
        {
            instance = GameController.CreatePopup("PopupCreateBoard").GetComponent<PopupCreateBoard>();
        }
        if (flag)
            instance.Show();
        else
            instance.Hide();
    }
}
