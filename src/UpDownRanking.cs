/*
 * Shows a two-tab ranking list, one tab per currency. A tab whose cache is null sends a getRanking
 * request and stores an empty array as a placeholder. GotResponse later replaces the cache and
 * draws it if that tab is active. Rows are pooled: fetchData hides them all, then reuses or
 * creates them in order. Closing, like show, clears both caches, so every opening fetches again.
 */
using UnityEngine;
using System.Collections.Generic;
using Photon.LoadBalancing.ObneLio.Games;
using SimpleJSON;

public class UpDownRanking : MonoBehaviour
{
	private const int MAX_RANKING_ITEMS = 20;
	/// <summary>
	/// Pooled row components; the 20 only presizes the list and does not cap how many rows
	/// fetchData creates.
	/// </summary>
	private List<RankingItem> RankingItems = new List<RankingItem>(MAX_RANKING_ITEMS);

	public UIButton TabZen;
	public UIButton TabGold;
	public GameObject RankingItemPrefab;
	public UIGrid Grid;
	public UIScrollView ScrollView;

	/// <summary>
	/// Null means not requested since the popup opened; an empty array means a request was sent, so
	/// switching tabs draws nothing instead of sending again.
	/// </summary>
	private JSONArray topZenCache;
	private JSONArray topGoldCache;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			onCloseClick();
		}
	}

	/// <summary>
	/// The currency in the response picks which cache is filled; its rows are drawn only when its
	/// tab is the one on screen (the disabled one).
	/// </summary>
	public void GotResponse(ResponseBase response)
	{
		PopupLoading.Hide();
		TypeMoney moneyType = (TypeMoney)response.Data["moneyType"].AsInt;
		if(moneyType == TypeMoney.Zen) {
			topZenCache = response.Data["data"].AsArray;
			if (!TabZen.isEnabled)
				fetchData(topZenCache);
		} else {
			topGoldCache = response.Data["data"].AsArray;
			if (!TabGold.isEnabled)
				fetchData(topGoldCache);
		}
	}

	public void TabZenClick()
	{
		onTabHeaderClick(0);
	}

	public void TabGoldClick()
	{
		onTabHeaderClick(1);
	}

	public void show(int tab_index) {
		topZenCache = topGoldCache = null;
		gameObject.SetActive(true);
		onTabHeaderClick(tab_index);
	}

	void onTabHeaderClick(int index)
	{
		// Index 0 is Zen and any other index is Gold; the disabled button marks the active tab,
		// which GotResponse checks.
		if (index == 0)
		{
			TabZen.isEnabled = false;
			TabGold.isEnabled = true;
			if (topZenCache == null)
			{
				UpDownNetwork.SendResquest(new RequestBase {
					Data = { ["codeRun"] = "getRanking", ["moneyType"] = new JSONData((int)TypeMoney.Zen) }
				});
				PopupLoading.Show(false);
				topZenCache = new JSONArray(); // empty list recevie Top response, prevent retries
			}
			else
			{
				fetchData(topZenCache);
			}
		}
		else
		{
			TabZen.isEnabled = true;
			TabGold.isEnabled = false;
			if (topGoldCache == null)
			{
				UpDownNetwork.SendResquest(new RequestBase
				{
					Data = { ["codeRun"] = "getRanking", ["moneyType"] = new JSONData((int)TypeMoney.Gold) }
				});
				PopupLoading.Show(false);
				topGoldCache = new JSONArray(); // empty list recevie Top response, prevent retries
			}
			else
			{
				fetchData(topGoldCache);
			}
		}
	}

	public void onCloseClick()
	{
		gameObject.SetActive(false);
		topZenCache = topGoldCache = null;
	}

	void fetchData(JSONArray data)
	{
		ClearList();
		for (int i = 0, count = data.Count; i < count; i++)
		{
			var item = data[i].AsObject;
			// Entries beyond the pooled count are added under Grid and to the pool; with 12 pooled
			// rows and 15 entries, rows 13 to 15 are new.
			if (this.RankingItems.Count > i)
			{
				RankingItem rankingItem = this.RankingItems[i];
				rankingItem.gameObject.SetActive(true);
				var displayName = (string)item["displayName"];
				// The balance is read as a string and parsed as a long, so a non-numeric value
				// throws FormatException.
				var balance = long.Parse((string)item["balance"]);
				rankingItem.SetContent(i + 1, displayName, balance);
			}
			else
			{
				GameObject goChild = NGUITools.AddChild (Grid.gameObject, RankingItemPrefab);
				RankingItem comp = goChild.GetComponent<RankingItem>();
				var displayName = (string)item["displayName"];
				var balance = long.Parse((string)item["balance"]);
				comp.SetContent (i + 1, displayName, balance);
				this.RankingItems.Add (comp);
			}
		}
		Grid.Reposition ();
		ScrollView.ResetPosition ();
	}

	public void ClearList()
	{
		foreach (RankingItem go in this.RankingItems) {
			go.gameObject.SetActive (false);
		}
	}
}
