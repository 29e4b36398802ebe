/*
 * Small mini-game menu used inside a game. show builds a two-row grid of mini-game tiles from
 * MiniGameManager only once, clear removes the tiles so the next show rebuilds them, and
 * onRunAtion replays the background's scale tween. An enabled tile sends a join request; a
 * disabled one shows a toast.
 */
using UnityEngine;
using System.Collections.Generic;
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;

/// <summary>
/// Class for panel list mini game.
/// </summary>
public class PanelListMiniInGame : MonoBehaviour
{
    /// <summary>
    /// Grid origin and step, used as in the lobby list; for example, i=2 gives column 1, row 0, at
    /// (0, 75).
    /// </summary>
    private readonly Vector3 START_POSITION = new Vector3(-120, 75, 0);
    private readonly Vector3 OFFSET = new Vector3(120, -135, 0);

    /// <summary>
    /// Area.
    /// </summary>
    public GameObject ListGameArea;

    /// <summary>
    /// Background.
    /// </summary>
    public UISprite Background;

    /// <summary>
    /// List game.
    /// </summary>
    public List<GameObject> ListGameItems;
    /// <summary>
    /// Show list mini game.
    /// </summary>
    public void show() {
        int i = 0;
        // The menu is kept once built; only clear makes show rebuild it.
        if (ListGameArea.gameObject.transform.childCount > 0) {
            return;
        }
        foreach (KeyValuePair<int, IGame> item in MiniGameManager.Instance.Games)
        {
            int yIndex = (i % 2);
            int xIndex = i / 2;

            Vector3 pos = new Vector3(START_POSITION.x + OFFSET.x * xIndex, START_POSITION.y + OFFSET.y * yIndex, 0);
            GameObject gameitem = Utils.createGO(ResourceControllers.prefabGMiniInBoard, ListGameArea.gameObject, Vector3.zero, pos);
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
            gameItem.init(item.Value, cb, true);
            i++;
        }
    }

    /// <summary>
    /// Run action.
    /// </summary>
    public void onRunAtion() {
        TweenScale scale = this.Background.GetComponent<TweenScale>();
        // The tween is reset before playing so it runs from the start every time, even if it has
        // already finished.
        scale.ResetToBeginning();
        scale.PlayForward();
    }

    /// <summary>
    /// Clear games.
    /// </summary>
    public void clear() {
        if (ListGameArea.gameObject.transform.childCount > 0) {
            Utils.cleanAllChilds(ListGameArea);
        }
    }

}
