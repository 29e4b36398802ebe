/// <summary>
/// The create-board popup, made from the "PopupCreateBoard" prefab on first use; Show(true) opens
/// it and Show(false) closes it. Its slider offers the bets of the chosen currency, and the bet
/// accepted goes to the server as a new board (MessageSender.MCreateBoard).
/// </summary>
public class PopupCreateBoard : PopupBase
{
    public static PopupCreateBoard instance;

    public CCreateBoardSlider slider;

    public static void Show(bool flag)
    {
        instance = Get(instance, "PopupCreateBoard");
        if (flag)
            instance.Show();
        else
            instance.Hide();
    }

    public override void Show()
    {
        base.Show();
        slider.show(BoardConfig.Get(GameController.TypeMoneyBet), delegate (long bet) {
            PopupLoading.Show(true);
            MessageSender.MCreateBoard(bet);
        });
    }

    // The slider closes itself on accept, cancel or Escape; the popup closes with it.
    void Update()
    {
        if (!slider.gameObject.activeSelf)
            Hide();
    }
}
