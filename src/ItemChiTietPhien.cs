/*
 * Holds four label references for one row, with no behaviour.
 */
using UnityEngine;
using MovementEffects;
using Facebook.MiniJSON;
public class ItemChiTietPhien : MonoBehaviour {
    public UILabel time;
    public UILabel userName;
    public UILabel hoanTien;
    public UILabel datTien;

}
