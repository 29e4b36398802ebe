/*
 * Shows a jackpot popup that is created on first use and reused afterwards. The popup waits four
 * seconds, counts its label up to the won amount in 30 steps 0.05 s apart, holds for two seconds,
 * then hides.
 */
using UnityEngine;
using System.Collections;

public class JackpotWinEffect : PopupBase
{
    public static JackpotWinEffect instance;

    private long WinAmount;

    public UILabel WinAmountLb;

    public static void Show(long amount) {
        if (instance == null) {
            var obj = GameController.CreatePopup("PopupWinJackpotEffect");
            instance = obj.GetComponent<JackpotWinEffect>();
        }
        instance.Init(amount);
    }

    void Init(long amount)
    {
        gameObject.SetActive(true);
        WinAmount = amount;
        GameController.RunCoroutine(raiseAmount());
    }

    IEnumerator raiseAmount()
    {
        yield return new WaitForSeconds(4f);
        WinAmountLb.gameObject.SetActive(true);
        int maxStep = 30;
        int step = 0;
        long delta = WinAmount / maxStep;
        long startAmount = 0;
        yield return 0;
        while (step < maxStep)
        {
            startAmount += delta;
            step += 1;
            // Integer division drops the remainder, so the last step shows the exact amount: 1000
            // gives a delta of 33, which reaches 957 after 29 steps and then jumps to 1000.
            // Amounts below 30 show 0 until that step.
            if (step == maxStep)
            {
                startAmount = WinAmount;
            }
            WinAmountLb.text = AppUtils.FormatMoney(startAmount, true);
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(2f);
        WinAmountLb.gameObject.SetActive(false);
        Hide();
    }
}
