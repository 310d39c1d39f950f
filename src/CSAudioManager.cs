using UnityEngine;

/// <summary>
/// Plays sounds and music by id through the static calls. The clips are set in the inspector,
/// indexed by id: sounds by the ids the callers pass (0 click, 1 coin, 2 go, 4 back; 11, 23 and
/// 35 start each angel's twelve voices; 51 water drop; GAMEPLAY_SOUND from 52), music by MUSIC.
/// The music and sound switches come from the saved options; while a switch is off nothing of
/// that kind plays.
/// </summary>
public class CSAudioManager : MonoBehaviour {

	public enum AUDIO_ID
	{
		CLICK = 0,
		HANGGLIDE_UNLOCK = 3,
		RINA_SHOW = 11,
		ANOTIN_SHOW = 23,
		KOLIN_SHOW = 35,
	}

	public enum GAMEPLAY_SOUND
	{
		SFX_BEGIN_THREE = 52,
		SFX_BEGIN_TWO,
		SFX_BEGIN_ONE,
		SFX_BEGIN_GO,
		SFX_SLIDE,
		SFX_BUFF,
		SFX_BUFF_FAIL,
	}

	public enum MUSIC
	{
		MUSIC_LOBBY = 0,
		MUSIC_STAGE_OCEAN,
		MUSIC_STAGE_TITANIC,
		MUSIC_STAGE_CITY,
		MUSIC_STAGE_SPACE,
		MUSIC_LOSE,
	}

	public AudioClip[] m_SoundClips;
	public AudioClip[] m_MusicClips;

	protected AudioSource m_MusicSource;
	protected AudioSource m_SoundSource;

	private static CSAudioManager s_instance;
	private static bool s_MusicOn = true;
	private static bool s_SoundOn = true;
	private static int s_MusicId = -1;

	private void Awake()
	{
		s_instance = this;
		m_MusicSource = gameObject.AddComponent<AudioSource>();
		m_SoundSource = gameObject.AddComponent<AudioSource>();
	}

	private static AudioClip GetClip(AudioClip[] clips, int id)
	{
		if (clips == null || id < 0 || id >= clips.Length)
			return null;

		return clips[id];
	}

	public static void PlaySound(int id)
	{
		if (!s_SoundOn || s_instance == null)
			return;

		AudioClip clip = GetClip(s_instance.m_SoundClips, id);
		if (clip != null)
			s_instance.m_SoundSource.PlayOneShot(clip);
	}

	/// <summary>
	/// Without restart the music already playing under this id goes on; loop repeats the clip.
	/// With music off the id is kept but nothing plays.
	/// </summary>
	public static void PlayMusic(int id, bool restart, bool loop)
	{
		if (s_instance == null)
			return;

		AudioSource source = s_instance.m_MusicSource;
		if (!restart && id == s_MusicId && source.isPlaying)
			return;

		s_MusicId = id;
		source.Stop();
		source.clip = GetClip(s_instance.m_MusicClips, id);
		source.loop = loop;

		if (s_MusicOn)
			source.Play();
	}

	/// <summary>
	/// Turning music off stops it; turning it on plays nothing until the next PlayMusic.
	/// </summary>
	public static void EnableMusic(bool enable)
	{
		s_MusicOn = enable;

		if (!enable && s_instance != null)
			s_instance.m_MusicSource.Stop();
	}

	public static void EnableSound(bool enable)
	{
		s_SoundOn = enable;
	}
}
