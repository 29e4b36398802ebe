using UnityEngine;

/// <summary>
/// The slot machine's step-by-step tutorial.
/// </summary>
public class LinearTutorial : MonoBehaviour
{
}
