/*
 * Player-history panel that shows one row per history entry, reusing pooled rows and cloning the
 * itemHistory template when more rows are needed. Tab clicks go through
 * TaiXiuBoardController.ShowPlayerHistory, which calls ShowHistory back with that currency's
 * cached data, so the panel never fetches data itself. ShowHistory also hides the tab group when
 * fewer than two currencies run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HistoryPlayerTX : MonoBehaviour {
    public GameObject tabGrp;
    public UIButton TabZen;
    public UIButton TabGold;
    public GameObject itemHistory;
    public UIGrid itemsGrid;
    public List<itemHistoryPlayer> listItemHistory;

    void onTabHeaderClick(TypeMoney money)
    {
        if (money == TypeMoney.Zen)
        {
            TaiXiuBoardController.Instance.ShowPlayerHistory(TypeMoney.Zen);
        }
        else
        {
            TaiXiuBoardController.Instance.ShowPlayerHistory(TypeMoney.Gold);
        }
    }

    /// <summary>
    /// Disabling the selected currency's button stops it from being clicked again while the other
    /// tab stays clickable.
    /// </summary>
    void UpdateTabUI(TypeMoney money)
    {
        if (money == TypeMoney.Zen)
        {
            TabZen.isEnabled =false;
            TabGold.isEnabled = true;
        }
        else
        {
            TabZen.isEnabled = true;
            TabGold.isEnabled = false;
        }
    }
    public void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }

    public void TabZenClick()
    {
        onTabHeaderClick(TypeMoney.Zen);
    }
    public void TabGoldClick()
    {
        onTabHeaderClick(TypeMoney.Gold);
    }
    public void onCloseHistory()
    {
        this.gameObject.SetActive(false);
    }
    public void ShowHistory(object[] dataHistory,TypeMoney money)
    {
        this.gameObject.SetActive(true);
        // An empty pool means no rows are tracked yet, so any children already under the grid are
        // removed first.
        if (listItemHistory.Count <= 0)
        {
            Utils.cleanAllChilds(itemsGrid.gameObject);
        }
        for (int i = 0; i < listItemHistory.Count; i++)
        {
            listItemHistory[i].gameObject.SetActive(false);
        }
        // The template is active only while cloning, so clones start active; it is hidden again
        // afterwards so it never shows as a row itself.
        itemHistory.SetActive(true);
        if (dataHistory != null && dataHistory.Length > 0)
        {
            for (int i = 0; i < dataHistory.Length; i++)
            {
                // i never passes Count by more than zero, so one clone per missing index keeps
                // listItemHistory[i] valid. Example: 2 pooled rows and 5 entries create rows for i
                // = 2, 3 and 4.
                if (i >= listItemHistory.Count)
                {
                    CreateItemHistory();
                }
                listItemHistory[i].gameObject.SetActive(true);
                listItemHistory[i].ShowItemHistory((object[])dataHistory[i]);
            }
        }
        itemHistory.SetActive(false);
        // Rows hidden above are left out of the layout, so a shorter history does not leave gaps.
        itemsGrid.Reposition();

        if (TaiXiuBoardController.Instance.boardRunType.Count < 2)
        {
            tabGrp.SetActive(false);
        }
        else
        {
            tabGrp.SetActive(true);
        }

        UpdateTabUI(money);
     }

    void CreateItemHistory()
    {
        GameObject go = Instantiate(itemHistory);
        // Setting transform.parent keeps the world scale and position, so both are reset to place
        // the clone correctly in the grid.
        go.transform.parent = itemsGrid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        itemHistoryPlayer item = go.GetComponent<itemHistoryPlayer>();
        listItemHistory.Add(item);

    }
}
