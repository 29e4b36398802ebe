using UnityEngine;

/// <summary>
/// The Tai Xiu ranking panel.
/// </summary>
public class TaiXiuRanking : MonoBehaviour
{
}
