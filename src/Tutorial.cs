using UnityEngine;

/// <summary>
/// Counts in PlayerPrefs how many times each game's tutorial has started; it plays at most
/// MAX_COUNT times.
/// </summary>
public static class Tutorial
{
    public const int MAX_COUNT = 3;

    static string Key(GameCode code)
    {
        return "Tutorial_" + code;
    }

    public static bool CanPlayTutorial(GameCode code)
    {
        return PlayerPrefs.GetInt(Key(code), 0) < MAX_COUNT;
    }

    public static void IncTutorialCount(GameCode code)
    {
        PlayerPrefs.SetInt(Key(code), PlayerPrefs.GetInt(Key(code), 0) + 1);
    }
}
