using UnityEngine;

/// <summary>
/// The bar over the screens: the player's name, both balances and picture (Mine writes them).
/// </summary>
public class PanelTop : MonoBehaviour
{
    public UILabel lblUsername;
    public UILabel lblBalanceZen;
    public UILabel lblBalanceCoin;
    public AvatarView Avatar;
}
