/*
 * While an instance exists, each later one destroys its own game object at once.
 */
using UnityEngine;

public class IamOnlyOne : MonoBehaviour {
    static IamOnlyOne Instance;
    void Awake()
    {
        if (Instance != null)
        {
            DestroyImmediate(gameObject);
            return;
        }
        Instance = this;
    }
}
