/*
 * Login screen supporting three login kinds: NORMAL with username and password, FACEBOOK through
 * the Facebook SDK, and QUICK with only device information. Each kind sets
 * GameController.LoginType, connects through NetworkController first when Photon is not connected,
 * and then sends MLogin. show replays the last login kind stored under "LastLogin" in PlayerPrefs,
 * unless GameController.IsLogout is set. Facebook login takes two steps: the SDK grants an access
 * token, and CallBackLoginFb then sends it to the server. doLogin(true) is the reconnect path,
 * which reuses the credentials kept in Mine.
 */
using UnityEngine;
using Facebook.Unity;
using LitJson;
using System.Collections.Generic;
using System;

/// <summary>
/// Class for panel login.
/// </summary>
public class PanelLogin : MonoBehaviour
{
    /// <summary>
    /// Input user name.
    /// </summary>
    public UIInput inputUsername;

    /// <summary>
    /// Input pass word.
    /// </summary>
    public UIInput inputPassword;

    public UILabel lblHotline;

    public UIToggle CheckBoxSavePassword;

    public static string username;

    public static string password;

    public UIPopupList popup;

    /// <summary>
    /// Quick login button.
    /// </summary>
    public UIButton btnQuickLogin;

    /// <summary>
    /// Init.
    /// </summary>
    void Awake ()
    {
        // When the SDK is not yet initialized, InitCallback activates the app once the SDK is
        // ready. When it is already initialized, the app is activated here and the share dialog
        // mode is set.
        if (!FB.IsInitialized) {
            FB.Init (this.InitCallback, this.OnHideUnity);
        } else {
            FB.ActivateApp ();
            FB.Mobile.ShareDialogMode = ShareDialogMode.NATIVE;
        }
    }

    /// <summary>
    /// Callback init.
    /// </summary>
    private void InitCallback ()
    {
        if (FB.IsInitialized) {
            FB.ActivateApp ();
        } else {
            Debug.Log ("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Passed to FB.Init. It freezes game time while the SDK hides the game and restores it when
    /// the game is shown again.
    /// </summary>
    private void OnHideUnity (bool isGameShown)
    {
        if (!isGameShown) {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        } else {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Handle enter key.
    /// </summary>
    void Update() {
        // Pressing Enter submits a normal login from any state of this panel.
        if (Input.GetKeyDown(KeyCode.Return)) {
            this.onLoginClick();
        }
    }

    public static bool isReload = false;

    /// <summary>
    /// Show this panel. Automatic login if this first reload app.
    /// </summary>
    public void show ()
    {
        this.gameObject.SetActive(true);
        this.lblHotline.text = GameController.Instance.IsHidePhoneNumber ? string.Empty : GameController.Instance.Hotline;
        // After an explicit logout, no automatic login is attempted.
        if (GameController.IsLogout) {
            return;
        }
        LoginType lastLoginType = LoginType.NORMAL;
        try {
            // A missing, empty or unknown value makes Enum.Parse throw, and the catch then skips
            // automatic login entirely.
            lastLoginType = (LoginType)Enum.Parse(typeof(LoginType), PlayerPrefs.GetString("LastLogin", string.Empty), true);
        } catch (Exception) {
            return;
        }
        switch (lastLoginType) {

            case LoginType.NORMAL:
                // The stored credentials are put into the inputs because onLoginClick reads them
                // from there.
                this.inputUsername.value = PlayerPrefs.GetString("Username");
                this.inputPassword.value = PlayerPrefs.GetString("Password");
                this.onLoginClick();
                break;
            case LoginType.FACEBOOK:
                this.onLoginFacebookClick();
                break;
            case LoginType.QUICK:
                this.onQuickLoginClick();
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// Calidate input mode login normal.
    /// </summary>
    /// <returns></returns>
    private bool ValidateInput()
    {
        var username = this.inputUsername.value.Trim();
        var password = this.inputPassword.value.Trim();
        return true;
    }

    /// <summary>
    /// Handle when user click login normal.
    /// </summary>
    public void onLoginClick()
    {
        if (NetworkController.Instance.isDebug)
        {
            Debug.Log("onLoginClick");
        }
        PopupLoading.Show(true);
        GameController.LoginType = LoginType.NORMAL;
        // LoginType was just set to NORMAL, so the result of ValidateInput alone decides this
        // check.
        if (GameController.LoginType == LoginType.NORMAL && !this.ValidateInput())
        {
            return;
        }
        if (!PhotonNetwork.connected)
        {
            // When not connected, the login is deferred to the callback passed to Connect.
            NetworkController.Instance.Connect(delegate { doLogin(false); });
        }
        else
        {
            doLogin(false);
        }
    }

    /// <summary>
    /// Handle login normal.
    /// </summary>
    /// <param name="reconnect"></param>
    public void doLogin(bool reconnect)
    {
        PopupLoading.Show(true);
        if (reconnect)
        {
            this.NormalLogin(reconnect);
        }
        else
        {
            this.NormalLogin();
        }
    }

    /// <summary>
    /// Normal login.
    /// </summary>
    /// <param name="reconnect">Reset when try to reconneect.</param>
    private void NormalLogin(bool reconnect = false)
    {
        if (reconnect)
        {
            // On reconnect, Facebook users go through the SDK again. Others resend the Mine.Name
            // and Mine.Password kept from the earlier login.
            if (GameController.LoginType == LoginType.FACEBOOK)
            {
                this.doLoginFb();
            }
            else
            {
                MessageSender.MLogin(GameController.LoginType,
                    Mine.Name,
                    string.Empty,
                    Mine.FacebookId,
                    Mine.Password,
                    GameController.Instance.Version,
                    GameController.getDeviceOs(),
                    SystemInfo.deviceUniqueIdentifier,
                    SystemInfo.deviceModel,
                    ApplicationConfig.CP_ID);
            }

        }
        else
        {
            // With NORMAL, the trimmed inputs are used. Any other type sends "fb_" plus
            // FacebookId, an empty password, and the Facebook name as the full name.
            string userName = GameController.LoginType == LoginType.NORMAL ? inputUsername.value.Trim() : "fb_" + Mine.FacebookId;
            string passWord = GameController.LoginType == LoginType.NORMAL ? this.inputPassword.value.Trim() : string.Empty;
            string fullName = GameController.LoginType == LoginType.NORMAL ? string.Empty : Mine.FacebookName;
            // The password is kept in Mine so the reconnect path can resend it.
            Mine.Password = passWord;
            MessageSender.MLogin(GameController.LoginType,
                userName,
                fullName,
                Mine.FacebookId,
                passWord,
                GameController.Instance.Version,
                GameController.getDeviceOs(),
                SystemInfo.deviceUniqueIdentifier,
                SystemInfo.deviceModel,
                ApplicationConfig.CP_ID);
        }
    }

    /// <summary>
    /// Handle when user click register.
    /// </summary>
    public void onRegisterClick()
    {
        GameController.Instance.setScreen(ScreenCode.REGISTER, null);
    }

    /// <summary>
    /// Handle when cancel login.
    /// </summary>
    public void clickCancel()
    {
        Application.Quit();
    }

    /// <summary>
    /// Login facebook.
    /// </summary>
    public void onLoginFacebookClick()
    {
        if (NetworkController.Instance.isDebug)
        {
            Debug.Log("onLoginFbClick");
        }
        PopupLoading.Show(true);
        GameController.LoginType = LoginType.FACEBOOK;
        if (!PhotonNetwork.connected)
        {
            NetworkController.Instance.Connect(() => { this.doLoginFb(); });
        }
        else
        {
            doLoginFb();
        }
    }

    /// <summary>
    /// Login facebook.
    /// </summary>
    private void doLoginFb()
    {
        NetworkController.IsCallAnotherAcitivities = true;
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, CallBackLoginFb);
    }

    /// <summary>
    /// Callback login fb.
    /// </summary>
    /// <param name="result"></param>
    private void CallBackLoginFb(ILoginResult result)
    {
        // A failed or cancelled login yields no token: the SDK session is logged out, the loading
        // popup is hidden, a toast is shown, and nothing is sent to the server.
        if (result == null || result.AccessToken == null)
        {
            FB.LogOut();
            PopupLoading.Hide();
            PopupToast.Show("Đăng nhập facebook thất bại");
            return;
        }
        FacebookAccessToken fbAccessToken = new FacebookAccessToken
        {
            TokenString = result.AccessToken.TokenString,
            ExpirationTime = result.AccessToken.ExpirationTime,
            Permissions = result.AccessToken.Permissions,
            UserId = result.AccessToken.UserId,
            LastRefresh = result.AccessToken.LastRefresh
        };
        // The second argument carries the token serialized with JsonMapper. The fourth, which
        // NormalLogin fills with Mine.FacebookId, carries FB.AppId instead.
        MessageSender.MLogin(LoginType.FACEBOOK, JsonMapper.ToJson(fbAccessToken), string.Empty, FB.AppId, string.Empty, GameController.Instance.Version,
            GameController.getDeviceOs(), SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, ApplicationConfig.CP_ID);
    }

    /// <summary>
    /// On click quick login.
    /// </summary>
    public void onQuickLoginClick()
    {
        if (NetworkController.Instance.isDebug)
        {
            Debug.Log("onQuickLogin");
        }
        PopupLoading.Show(true);
        GameController.LoginType = LoginType.QUICK;
        if (!PhotonNetwork.connected)
        {
            // Quick login sends empty name and password fields, so the server receives only the
            // version, OS, device identifier, device model and CP_ID.
            NetworkController.Instance.Connect(() =>
            {
                MessageSender.MLogin(LoginType.QUICK, string.Empty, string.Empty, string.Empty, string.Empty,
                GameController.Instance.Version,
                GameController.getDeviceOs(),
                SystemInfo.deviceUniqueIdentifier,
                SystemInfo.deviceModel,
                ApplicationConfig.CP_ID);
            });
        }
        else
        {
            MessageSender.MLogin(LoginType.QUICK, string.Empty, string.Empty, string.Empty, string.Empty,
                GameController.Instance.Version,
                GameController.getDeviceOs(),
                SystemInfo.deviceUniqueIdentifier,
                SystemInfo.deviceModel,
                ApplicationConfig.CP_ID);
        }
    }

    public void onForgotPass() {
        PopupConfirm.Show("Vui lòng gọi tổng đài chăm sóc khách hàng để được hỗ trợ", null, null, false);
    }

    public void onHotlineClick() {
        // Opens a tel: URL so the device dialer starts with the hotline number.
        Application.OpenURL(string.Format("tel://{0}", GameController.Instance.Hotline));
    }

    protected void OnEnable () {
        // The fields are prefilled only when the last login was NORMAL; otherwise they are
        // emptied. Unlike in show there is no try/catch here, so a non-empty LastLogin value must
        // name a LoginType.
        if (PlayerPrefs.HasKey ("LastLogin") && !string.IsNullOrEmpty (PlayerPrefs.GetString ("LastLogin"))) {
            LoginType lastLoginType = (LoginType)Enum.Parse (typeof(LoginType), PlayerPrefs.GetString ("LastLogin"), true);
            this.inputUsername.value = PlayerPrefs.HasKey ("Username") && lastLoginType == LoginType.NORMAL ? PlayerPrefs.GetString (
                "Username") : string.Empty;
            this.inputPassword.value = PlayerPrefs.HasKey ("Password") && lastLoginType == LoginType.NORMAL ? PlayerPrefs.GetString (
                "Password") : string.Empty;
        }
        popup.Clear ();
    }
    public void onInvisible () {

        this.gameObject.SetActive (false);

    }

}
