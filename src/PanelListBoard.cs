/*
 * Displays a list of boards in a grid and reuses existing child items. The first n children are
 * refreshed with the new data, missing ones are created from the prefab, and leftovers are
 * deactivated rather than destroyed. Clicking an item sends a join request for that board.
 * listBoardItems tracks only the items this panel created; while it is empty, Show clears the grid
 * first, so removeAllBoardItem forces a rebuild on the next Show.
 */
using System;
using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Class for over list board on game.
/// </summary>
public class PanelListBoard : MonoBehaviour
{

    /// <summary>
    /// Scroll view.
    /// </summary>
    public UIScrollView scrollView;

    /// <summary>
    /// Over grid board item.
    /// </summary>
    public UIGrid listBoardGrid;

    private List<BoardItem> listBoardItems = new List<BoardItem>();

    /// <summary>
    /// Show List boards
    /// </summary>
    /// <param name="listBoards">The list boards.</param>
    public void Show(List<CBoard> listBoards) {
        this.gameObject.SetActive(true);
        // The grid is wiped only while no items are tracked, which removes children this panel did
        // not create.
        if (listBoardItems.Count <= 0)
        {
            Utils.cleanAllChilds(this.listBoardGrid.gameObject);
        }

        for (int i = 0; i < listBoards.Count; i++) {
            BoardItem item = null;
            if (i >= this.listBoardGrid.transform.childCount) {
                item = this.CreateBoardItem();
            } else {
                GameObject itemBoard = this.listBoardGrid.transform.GetChild(i).gameObject;
                itemBoard.SetActive(true);
                item = itemBoard.GetComponent<BoardItem>();
            }
            // The id is captured per item so each click joins its own board.
            long boardId = listBoards[i].Id;
            item.init(listBoards[i], delegate () {
                this.onBoardItemClick(boardId);
            });
        }
        // Surplus children from a longer earlier list are hidden; for example, 7 children and 3
        // boards leave children 3 to 6 inactive.
        for (int i = listBoards.Count; i < this.listBoardGrid.transform.childCount; i++) {
            this.listBoardGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.ResetBoardUI();
        // Scrolling is enabled only when there are more than four boards.
        this.scrollView.enabled = (listBoards.Count > 4);
    }

    /// <summary>
    /// Create board item.
    /// </summary>
    /// <returns></returns>
    private BoardItem CreateBoardItem()
    {
        GameObject obj = Utils.createGO(ResourceControllers.prefabBoardItem, this.listBoardGrid.gameObject, Vector3.one, Vector3.zero);
        obj.SetActive(true);
        BoardItem item = obj.GetComponent<BoardItem>();
        this.listBoardItems.Add(item);
        return item;
    }

    /// <summary>
    /// Remove all board item.
    /// </summary>
    public void removeAllBoardItem() {
        this.listBoardItems.Clear();
    }

    /// <summary>
    /// Callback when board item click.
    /// </summary>
    private void onBoardItemClick(long board_id)
    {
        PopupLoading.Show(true);
        MessageSender.MJoinBoard(board_id, string.Empty);
    }

    /// <summary>
    /// Reset UI.
    /// </summary>
    private void ResetBoardUI()
    {
        this.listBoardGrid.Reposition();
        this.scrollView.ResetPosition();
        // The clip offset left by scrolling is moved into the transform and then zeroed, so the
        // panel shows the same area with no residual offset.
        Vector3 clipOffset = this.scrollView.panel.clipOffset;
        this.scrollView.transform.localPosition = this.scrollView.transform.localPosition + clipOffset;
        this.scrollView.panel.clipOffset = Vector2.zero;
    }
}
