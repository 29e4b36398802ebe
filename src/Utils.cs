using UnityEngine;

/// <summary>
/// Helpers for lists of UI items.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Destroys every child of parent; the engine takes each off its parent at once, so the loop
    /// runs from the last child down.
    /// </summary>
    public static void cleanAllChilds(GameObject parent)
    {
        for (int i = parent.transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(parent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Copies prefab under parent at the given local scale and position, active.
    /// </summary>
    public static GameObject createGO(GameObject prefab, GameObject parent, Vector3 scale, Vector3 position)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localScale = scale;
        go.transform.localPosition = position;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Rounds value to the nearest multiple of step, halves away from zero; e.g. 1250 with step 100
    /// gives 1300.
    /// </summary>
    public static long getApproximateNumber(long value, int step)
    {
        if (step <= 0)
            return value;
        return (long)System.Math.Round((double)value / step, System.MidpointRounding.AwayFromZero) * step;
    }
}
