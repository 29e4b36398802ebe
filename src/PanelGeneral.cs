/*
 * Lobby panel that builds the game grid once, mixing main games from GameController.ListGames with
 * mini games from MiniGameManager. It also routes the lobby buttons (events, gifts, mini-game
 * list, mail badge, chat) to popups or screens. Each tile is named "game" plus its sort value, and
 * SortListGame reads that number back so the UIGrid orders both kinds of game together. Clicking
 * an active main game requests its board list, clicking an active mini game sends a join request,
 * and clicking an inactive game only shows a toast. Instance is set in Awake, so other code can
 * reach the panel once it has woken.
 */
using UnityEngine;
using System.Collections.Generic;
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;
using System.Text.RegularExpressions;

/// <summary>
/// Class for panel general.
/// </summary>
public class PanelGeneral : MonoBehaviour
{
    public static PanelGeneral Instance;

    public UISprite MarkNewMail;

    public UIGrid Grid;

    public UIScrollView ScrollView;

    public GameObject GameItemObj;

    public GameObject LightEffect;
    public PopupChatAll chatPopup;
    /// <summary>
    /// Filled by showListGame. onMainGameItemClick ignores clicks while this list is empty.
    /// </summary>
    private List<GameObject> MainGamesList = null; //List of normal games.
    private List<GameObject> MiniGamesList = null; //List of mini games.

    /// <summary>
    /// Init properties of object.
    /// </summary>
    void Awake() {
        Instance = this;
        MiniGamesList = new List<GameObject>();
        MainGamesList = new List<GameObject>();
    }

    /// <summary>
    /// On handle event click.
    /// </summary>
    public void onEventClick() {
        // Players who are not logged in are sent to the login screen instead of the popup.
        if (GameController.IsLogin) {
            PopupEvent.Open();
        } else {
            GameController.Instance.setScreen(ScreenCode.LOGIN, null);
        }
    }

    /// <summary>
    /// Handle when user click on Gift.
    /// </summary>
    public void onGiftClick() {
        if (GameController.IsLogin) {
            if (!GameController.CANT_GIFT)
                PopupToast.Show(Localization.Get("comming_soon"));
            else {
                PopupGift.Show(true);
            }
        } else {

            GameController.Instance.setScreen(ScreenCode.LOGIN, null);
        }
    }

    /// <summary>
    /// Show allow bonus.
    /// </summary>
    public void showAllowBonus() {
        // The light stays off while the gift popup is open, and is skipped if it is not assigned.
        if (!PopupGift.isActiveSelf && LightEffect != null)
            LightEffect.SetActive(true);
    }

    /// <summary>
    /// Hide allow bonus.
    /// </summary>
    public void hideAllowBonus() {
        LightEffect.SetActive(false);
    }

    /// <summary>
    /// Handle when user click on mini game.
    /// </summary>
    public void onOpenPnMG() {
        GameController.Instance.setScreen(ScreenCode.LIST_MINI_GAMES);
    }

    /// <summary>
    /// Handle when user click close on mini game.
    /// </summary>
    public void onClosePnMG() {
        GameController.Instance.setScreen(ScreenCode.LOBBY);
    }

    private void onMainGameItemClick(GameCode game_id) {
        if (MainGamesList == null || MainGamesList.Count == 0)
            return;
        PopupLoading.Show(true);
        // Entering a game always starts in RoomType.BINH_DAN, with Zen and no bet filter.
        MessageSender.MBoardListRequest(game_id, RoomType.BINH_DAN, TypeMoney.Zen, string.Empty, -1);
    }

    /// <summary>
    /// Show list game.
    /// </summary>
    public void showListGame() {
        // The grid is built only once; later calls return as long as it has any children.
        if (this.Grid.gameObject.transform.childCount > 0)
            return;

        for (int i = 0; i < GameController.ListGames.Count; i++) {
            CGame cgame = GameController.ListGames[i];
            GameObject go = NGUITools.AddChild(this.Grid.gameObject, this.GameItemObj);
            go.name = "game" + cgame.Sort.ToString();
            GameItem gameItem = go.GetComponent<GameItem>();
            // The id is copied into a local inside the loop so that each callback keeps its own
            // game id.
            GameCode game_id = cgame.Id;
            EndCallback cb = delegate () {
                this.onMainGameItemClick(game_id);
            };
            // Inactive games get a callback that only shows a toast.
            if (!cgame.Active) {
                cb = delegate () {
                    PopupToast.Show(Config.GetText("TXT_GAME_IN_DEVERLOPING"));
                };
            }
            gameItem.init(cgame, game_id, cb);
            MainGamesList.Add(go);
        }

        foreach (KeyValuePair<int, IGame> item in MiniGameManager.Instance.Games) {
            GameObject go = NGUITools.AddChild(this.Grid.gameObject, this.GameItemObj);
            go.name = "game" + item.Value.Sort.ToString();
            GameItem gameItem = go.GetComponent<GameItem>();
            // Mini games are keyed by the int value of their GameCode.
            GameCode game_id = (GameCode)item.Key;

            EndCallback cb = delegate () {
                MiniGameManager.JoinGameRequest(game_id);
            };

            if (!item.Value.Enable) {
                cb = delegate () {
                    PopupToast.Show(Config.GetText("TXT_GAME_IN_DEVERLOPING"));
                };
            }
            gameItem.init(item.Value, cb);
            MiniGamesList.Add(go);
        }

        // The custom sort is set before Reposition so that the order applies on this layout pass.
        Grid.onCustomSort = SortListGame;
        this.Grid.Reposition();
        this.ScrollView.ResetPosition();
    }

    //Sort game list.
    public int SortListGame(Transform a, Transform b) {
        string aName = a.gameObject.name;
        string bName = b.gameObject.name;
        int aSort = int.Parse(Regex.Match(aName, @"\d+").Value);
        int bSort = int.Parse(Regex.Match(bName, @"\d+").Value);
        return aSort - bSort;
    }

    /// <summary>
    /// Show this panel game.
    /// </summary>
    public void show() {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Show mark.
    /// </summary>
    /// <param name="number"></param>
    public void showMark(int number)
    {
        MarkNewMail.gameObject.SetActive(true);
        MarkNewMail.GetComponentInChildren<UILabel>().text = number + "";
    }

    /// <summary>
    /// Hide mark.
    /// </summary>
    public void hideMark() {
        // CountMail is reset along with the badge so the controller's unread count matches what is
        // shown.
        GameController.Instance.CountMail = 0;
        // Passing true lets the label be found even when the badge is inactive.
        MarkNewMail.GetComponentInChildren<UILabel>(true).text = "0";
        MarkNewMail.gameObject.SetActive(false);
    }

    /// <summary>
    /// Show chat test.
    /// </summary>
    /// <param name="message">Text.</param>
    public void ShowChatText(string message) {
        // The message is handed to the chat popup both for its hidden state and for immediate
        // display.
        this.chatPopup.setTextChatWhenInvisible(message);
        this.chatPopup.OnShowText(message);
    }
}
