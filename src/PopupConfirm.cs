using System.Collections;
using UnityEngine;

/// <summary>
/// A question with OK and, unless told otherwise, Cancel; each button hides the popup and then runs
/// its callback. Its buttons call onOkClick and onCancelClick.
/// </summary>
public class PopupConfirm : PopupBase
{
    public static PopupConfirm instance;

    public UILabel lblContent;

    public GameObject btnCancel;

    private EndCallback okCallback;
    private EndCallback cancelCallback;

    public static void Show(string content, EndCallback okCallback, EndCallback cancelCallback = null, bool showCancel = true)
    {
        instance = Get(instance, "PopupConfirm");
        // A new question cancels the self-close that an earlier WaitClose started.
        instance.StopAllCoroutines();
        instance.lblContent.text = content;
        instance.okCallback = okCallback;
        instance.cancelCallback = cancelCallback;
        instance.btnCancel.SetActive(showCancel);
        instance.Show();
    }

    public void onOkClick()
    {
        EndCallback callback = okCallback;
        hide();
        if (callback != null)
            callback();
    }

    public void onCancelClick()
    {
        EndCallback callback = cancelCallback;
        hide();
        if (callback != null)
            callback();
    }

    public void hide()
    {
        Hide();
    }

    /// <summary>
    /// Closes the popup after that many seconds unless it was answered first, running neither
    /// callback (the caller carries on by itself, as SlotMachine's auto-play does). The popup is
    /// destroyed, so instance is null afterwards and the next Show makes a new one.
    /// </summary>
    public void WaitClose(int seconds)
    {
        StartCoroutine(CloseLater(seconds));
    }

    IEnumerator CloseLater(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        hide();
        if (instance == this)
            instance = null;
        Destroy(gameObject);
    }
}
