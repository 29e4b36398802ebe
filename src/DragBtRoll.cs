using UnityEngine;

/// <summary>
/// The slot machine's lever: Roll plays its tween, if it has one.
/// </summary>
public class DragBtRoll : MonoBehaviour
{
    public void Roll()
    {
        UITweener tween = GetComponent<UITweener>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }
}
