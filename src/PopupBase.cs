using UnityEngine;

/// <summary>
/// Base of the popups: showing one lifts its panels above the open popups through PopupManager,
/// and hiding it takes it off PopupManager's list. panelsList must hold at least one panel.
/// </summary>
public class PopupBase : MonoBehaviour
{
    public UIPanel[] panelsList;

    public virtual void Show()
    {
        gameObject.SetActive(true);
        PopupManager.instance.ShowPopup(this);
    }

    /// <summary>
    /// The popup that is open or was made, else a new one from the "Popups/" + name prefab.
    /// </summary>
    protected static T Get<T>(T instance, string name) where T : PopupBase
    {
        return instance != null ? instance : GameController.CreatePopup(name).GetComponent<T>();
    }

    public virtual void Hide()
    {
        PopupManager.instance.HidePopup(this);
        gameObject.SetActive(false);
    }
}
