/// <summary>
/// The lobby chat: the log inside the popup, and the latest message on the lobby while it is closed.
/// </summary>
public class PopupChatAll : PopupBase
{
    public UILabel lblContent;
    public UILabel lblPreview;

    public void setTextChatWhenInvisible(string message)
    {
        if (!gameObject.activeSelf)
            lblPreview.text = message;
    }

    public void OnShowText(string message)
    {
        lblContent.text = string.IsNullOrEmpty(lblContent.text) ? message : lblContent.text + "\n" + message;
    }
}
