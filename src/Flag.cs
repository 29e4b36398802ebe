using UnityEngine;

/// <summary>
/// Present in test scenes: with IsTest on, the objects carrying DisableTestObjec stay visible.
/// </summary>
public class Flag : MonoBehaviour
{
    public bool IsTest;
}
