using UnityEngine;

/// <summary>
/// One row of the board list: name, bet and players of a board; a click runs the callback.
/// </summary>
public class BoardItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblBet;
    public UILabel lblPlayers;

    private EndCallback callback;

    public void init(CBoard board, EndCallback callback)
    {
        this.callback = callback;
        lblName.text = board.Name;
        lblBet.text = AppUtils.FormatMoney(board.MoneyRequire);
        lblPlayers.text = board.NumPlayer + "/" + board.MaxPlayer;
    }

    public void OnClick()
    {
        if (callback != null)
            callback();
    }
}
