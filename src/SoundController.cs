/*
 * Plays sound effects through NGUITools for clips assigned in the inspector, and plays or stops
 * clips on a given object's own AudioSource. Enable gates play only; setEnable also sets
 * AudioListener.volume, which silences playSound output too.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public static SoundController Instance;

	public AudioClip JoinBoard;
	public AudioClip StartGame;
	public AudioClip OnChat;
	public AudioClip Ready;
	public AudioClip ClickCard;
	public AudioClip Win;
	public AudioClip Lose;
	public AudioClip CoinFalling;
	public AudioClip DealCard;
	public AudioClip OnTime;
	public AudioClip SortCard;
	public AudioClip SkipTurn;

	public static bool Enable { get; set; }
	void Start()
	{
		// Enable stays false until Start runs, so play calls made earlier are dropped; Start also
		// resets Enable to true, overriding an earlier setEnable(false).
		Enable = true;
		Instance = this;
	}

	public static void play(AudioClip sound_obj, float volume = 1f, float pitch = 1f)
	{
		if (!Enable) return;

		NGUITools.PlaySound(sound_obj, volume, pitch);
	}

	public static void setEnable(bool enable)
	{
		AudioListener.volume = (enable)? 1 : 0;
		Enable = enable;
	}

	public static AudioSource playSound(GameObject obj, AudioClip clip, bool loop = false, float volume = 1)
	{
		AudioSource source = obj.GetComponent<AudioSource>();

		// An existing AudioSource on the object is reused, so a new clip replaces whatever that
		// source was playing.
		if(source == null) {
			obj.AddComponent<AudioSource>();
			source = obj.GetComponent<AudioSource>();
		}

		source.clip = clip;
		source.loop = loop;
		source.volume = volume;
		source.Play();

		return source;
	}

	public static void stopSound(GameObject go)
	{
		AudioSource source = go.GetComponent<AudioSource>();
		if(source == null)
			return;

		source.Stop();
	}
}
