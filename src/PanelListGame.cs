/*
 * Lays out game tiles in a two-row grid under ListGameArea: show adds the main games and
 * showMiniGame adds the mini games. Both return early when the area already has children, so
 * whichever runs first fills the area and the other then adds nothing. An active main game
 * requests its board list, an active mini game sends a join request, and an inactive tile only
 * shows a toast.
 */
using UnityEngine;
using System.Collections.Generic;

using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;

/// <summary>
/// Panel list game
/// </summary>
public class PanelListGame : MonoBehaviour
{
    /// <summary>
    /// Area.
    /// </summary>
    public GameObject ListGameArea;

    /// <summary>
    /// Position of the first tile; OFFSET is the step between columns (x) and between rows (y).
    /// </summary>
    private readonly Vector3 START_POSITION = new Vector3(-320f, 115f, 0);

    private readonly Vector3 OFFSET = new Vector3(250f, -250f, 0);

    /// <summary>
    /// Background.
    /// </summary>
    public UISprite Background;

    /// <summary>
    /// List game.
    /// </summary>
    public List<GameItem> ListGameItems;

    /// <summary>
    /// Show game.
    /// </summary>
    public void show() {
        this.gameObject.SetActive(true);
        if (ListGameArea.gameObject.transform.childCount > 0) {
            return;
        }
        for (int i = 0; i < GameController.ListGames.Count; i++) {
            // Tiles fill column by column, with even indices in the top row and odd ones in the
            // bottom row. For example, i=3 gives column 1, row 1, at (-320+250, 115-250) = (-70,
            // -135).
            int yIndex = (i % 2);
            int xIndex = i / 2;

            Vector3 pos = new Vector3(START_POSITION.x + OFFSET.x * xIndex, START_POSITION.y + OFFSET.y * yIndex, 0);
            CGame cgame = GameController.ListGames[i];
            GameObject item = Utils.createGO(ResourceControllers.prefabGameItem, ListGameArea, Vector3.one, pos);
            GameItem gameItem = item.GetComponent<GameItem>();
            // Copied into a local so that each callback keeps its own game id.
            GameCode game_id = cgame.Id;

            EndCallback cb = delegate () {
                onGameItemClick(game_id);
            };
            if (!cgame.Active) {
                cb = delegate () {
                    PopupToast.Show(Config.GetText("TXT_GAME_IN_DEVERLOPING"));  
                };
            }
            gameItem.init(cgame, game_id, cb);
        }
    }

    /// <summary>
    /// Show mini game.
    /// </summary>
    public void showMiniGame() {
        if (ListGameArea.gameObject.transform.childCount > 0) {
            return;
        }
        // A manual counter supplies the grid index, because foreach over the dictionary has none.
        int i = 0;
        foreach (KeyValuePair<int, IGame> item in MiniGameManager.Instance.Games) {
            int yIndex = (i % 2);
            int xIndex = i / 2;

            Vector3 pos = new Vector3(START_POSITION.x + OFFSET.x * xIndex, START_POSITION.y + OFFSET.y * yIndex, 0);
            GameObject gameitem = Utils.createGO(ResourceControllers.prefabGameItem, ListGameArea, Vector3.one, pos);
            GameItem gameItem = gameitem.GetComponent<GameItem>();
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
            i++;
        }
    }
    /// <summary>
    /// Callback when game item click.
    /// </summary>
    /// <param name="game_id"></param>
    private void onGameItemClick(GameCode game_id) {
        PopupLoading.Show(true);
        // Entering a game always starts in RoomType.BINH_DAN, with Zen and no bet filter.
        MessageSender.MBoardListRequest(game_id, RoomType.BINH_DAN, TypeMoney.Zen, string.Empty, -1);
    }
}
