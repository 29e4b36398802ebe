using System.Collections;
using UnityEngine;

/// <summary>
/// A short message that hides itself after SHOW_TIME seconds of game time; a new message restarts
/// the wait.
/// </summary>
public class PopupToast : PopupBase
{
    public const float SHOW_TIME = 2f;

    public static PopupToast instance;

    public UILabel lblContent;

    private Coroutine hiding;

    public static void Show(string message)
    {
        instance = Get(instance, "PopupToast");
        Debug.Log("Toast: " + message);
        instance.lblContent.text = message;
        instance.Show();
        if (instance.hiding != null)
        {
            instance.StopCoroutine(instance.hiding);
        }
        instance.hiding = instance.StartCoroutine(instance.HideLater());
    }

    IEnumerator HideLater()
    {
        yield return new WaitForSeconds(SHOW_TIME);
        hiding = null;
        Hide();
    }
}
