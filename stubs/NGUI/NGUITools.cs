// Stand-in for NGUI's NGUITools and NGUIText (the UI kit is not available here): adding a copy of
// a prefab under a parent, a sound call that plays nothing, and colour parsing.
using System.Globalization;
using UnityEngine;

public static class NGUITools
{
	static AudioSource soundSource;

	// A copy of prefab under parent at its origin, active like the prefab.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = parent != null ? Object.Instantiate(prefab, parent.transform) : Object.Instantiate(prefab);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}

	// Nothing is heard: the source on the scene's AudioListener only keeps the clip and volume.
	// No clip, no listener or a muted listener give null.
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null || AudioListener.volume <= 0.01f)
			return null;
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		if (listener == null)
			return null;
		if (soundSource == null || soundSource.gameObject != listener.gameObject)
			soundSource = listener.gameObject.AddComponent<AudioSource>();
		soundSource.clip = clip;
		soundSource.volume = volume;
		return soundSource;
	}
}

public static class NGUIText
{
	// "RRGGBBAA" hex (or "RRGGBB", opaque) to a colour.
	public static Color ParseColor(string text)
	{
		float[] c = { 1f, 1f, 1f, 1f };
		for (int i = 0; i < 4 && i * 2 + 2 <= text.Length; i++)
			c[i] = int.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
		return new Color(c[0], c[1], c[2], c[3]);
	}
}
