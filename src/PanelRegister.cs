using UnityEngine;

/// <summary>
/// The register screen: user name, password and one button. The server's reply logs the new
/// player in as a login reply does (MessageParser).
/// </summary>
public class PanelRegister : MonoBehaviour
{
    public UIInput inputUsername;

    public UIInput inputPassword;

    public UIButton btnRegister;

    /// <summary>
    /// Handle when user click register: checks the input (the checks show their toasts), then
    /// connects if needed and sends the request.
    /// </summary>
    public void onRegisterClick()
    {
        string userName = this.inputUsername.value.Trim();
        string passWord = this.inputPassword.value.Trim();
        if (!AppUtils.ValidateUsername(userName) || !AppUtils.ValidatePassword(passWord))
        {
            return;
        }
        PopupLoading.Show(true);
        // The new account then counts as a normal login: its reply saves it, a reconnect replays it.
        GameController.LoginType = LoginType.NORMAL;
        Mine.Password = passWord;
        NetworkController.Instance.Connect(() => { MessageSender.MRegister(userName, passWord); });
    }
}
