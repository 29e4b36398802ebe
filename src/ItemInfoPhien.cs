/*
 * Display component for one round's summary. SetData copies every field from another instance and
 * then picks the background sprite from the dice total.
 */
using UnityEngine;
using MovementEffects;
using Facebook.MiniJSON;
public class ItemInfoPhien : MonoBehaviour {
    private void Start()
    {

    }

    public void SetData(ItemInfoPhien item)
    {
        idPhien =item.idPhien;
        xucXac1 = item.xucXac1;
        xucXac2 = item.xucXac2;
        xucXac3 = item.xucXac3;
        tonghoantai = item.tonghoantai;
        tongdattai = item.tongdattai;
        tonghoanxiu = item.tonghoanxiu;
        tongdatxiu = item.tongdatxiu;
        date = item.date;
        listTai = item.listTai;
        listXiu = item.listXiu;
        // The comparison is strict: 4+3+3 = 10 keeps "bt5", while 4+4+3 = 11 switches to "bt6". A
        // UISprite must be on the same object.
        if (xucXac1 + xucXac2 + xucXac3 > 10)
        {
            this.gameObject.GetComponent<UISprite>().spriteName = "bt6";
        }
        else
        {
            this.gameObject.GetComponent<UISprite>().spriteName = "bt5";
        }
    }
	public int xucXac1
    {
        get;
        set;
    }
    public int xucXac2
    {
        get;
        set;
    }
    public int xucXac3
    {
        get;
        set;
    }
    public string tonghoantai
    {
        get;
        set;
    }

    public string tongdattai
    {
        get;
        set;
    }

    public string tonghoanxiu
    {
        get;
        set;
    }
    public string tongdatxiu
    {
        get;
        set;
    }
    public string date
    {
        get;
        set;
    }
    public object[][] listTai;
    public object[][] listXiu;
    /// <summary>
    /// Stays -1 until SetData copies an id from another item.
    /// </summary>
    public long idPhien = -1;
    void OnClick()
    {
    }
}
