using UnityEngine;

/// <summary>
/// The detail of one Tai Xiu round: its dice and the Tai and Xiu bets (ItemChiTietPhien rows).
/// </summary>
public class ChiTietPhien : MonoBehaviour
{
    public ItemInfoPhien infoPhien;
    public UILabel lblPhien;
    public UILabel lblDate;
    public UILabel lblXucxac;
    public UILabel lblTai;
    public UILabel lblXiu;
    public GameObject itemChiTiet;
    public UIGrid gridTai;
    public UIGrid gridXiu;

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// One round of the history reply (406): { round id (long), dice 1..3 (int), date (string),
    /// Tai bet and refund totals, Xiu bet and refund totals (long), Tai bets, Xiu bets (object[] of
    /// rows { time (string), player (string), bet (long), refund (long) }) }.
    /// </summary>
    public void ShowData(object[] data, int index)
    {
        infoPhien.idPhien = (long)data[0];
        infoPhien.xucXac1 = (int)data[1];
        infoPhien.xucXac2 = (int)data[2];
        infoPhien.xucXac3 = (int)data[3];
        infoPhien.date = (string)data[4];
        infoPhien.tongdattai = AppUtils.FormatMoney((long)data[5]);
        infoPhien.tonghoantai = AppUtils.FormatMoney((long)data[6]);
        infoPhien.tongdatxiu = AppUtils.FormatMoney((long)data[7]);
        infoPhien.tonghoanxiu = AppUtils.FormatMoney((long)data[8]);
        infoPhien.listTai = System.Array.ConvertAll((object[])data[9], row => (object[])row);
        infoPhien.listXiu = System.Array.ConvertAll((object[])data[10], row => (object[])row);
        // Copying the round onto itself picks the dice sprite.
        infoPhien.SetData(infoPhien);

        lblPhien.text = Localization.Get("phien_") + infoPhien.idPhien;
        lblDate.text = infoPhien.date;
        lblXucxac.text = infoPhien.xucXac1 + " " + infoPhien.xucXac2 + " " + infoPhien.xucXac3;
        lblTai.text = infoPhien.tongdattai + " / " + infoPhien.tonghoantai;
        lblXiu.text = infoPhien.tongdatxiu + " / " + infoPhien.tonghoanxiu;
        ShowRows(gridTai, infoPhien.listTai);
        ShowRows(gridXiu, infoPhien.listXiu);
    }

    void ShowRows(UIGrid grid, object[][] rows)
    {
        Utils.cleanAllChilds(grid.gameObject);
        foreach (object[] row in rows)
        {
            ItemChiTietPhien item = Utils.createGO(itemChiTiet, grid.gameObject, Vector3.one, Vector3.zero).GetComponent<ItemChiTietPhien>();
            item.time.text = (string)row[0];
            item.userName.text = (string)row[1];
            item.datTien.text = AppUtils.FormatMoney((long)row[2]);
            item.hoanTien.text = AppUtils.FormatMoney((long)row[3]);
        }
        grid.Reposition();
    }
}
