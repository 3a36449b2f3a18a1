/*
 * Lazily created singleton that tracks the music and effect switches and remembers the last music
 * track with its volume. TurnOnMusic can then resume that track. Playing only writes the name to
 * the log.
 */
using UnityEngine;

// 音乐与音效的开关和当前播放状态（由 GameDataSave.IsMusicOn/IsSFXOn 决定；不实际发声）
public class AudioController
{
	private static AudioController instance;

	/// <summary>
	/// Both switches are read once, when the singleton is built; later changes in GameDataSave are
	/// not seen here.
	/// </summary>
	private bool musicOn = GameDataSave.IsMusicOn;
	private bool effectOn = GameDataSave.IsSFXOn;
	private bool hasMusic = false;
	private AudioName curMusic;
	private float musicVolume;

	public static AudioController GetInstance()
	{
		if (instance == null) {
			instance = new AudioController();
		}
		return instance;
	}

	static bool IsMusic(AudioName name)
	{
		return name == AudioName.music_main || name == AudioName.env || name == AudioName.game_draw_bgm;
	}

	public void PlaySound(AudioName name, float volume = 1f)
	{
		// A music request is remembered even while music is off, so TurnOnMusic can replay it at
		// the same volume.
		if (IsMusic(name)) {
			hasMusic = true;
			curMusic = name;
			musicVolume = volume;
			if (musicOn) {
				Debug.Log("music: " + name);
			}
		} else if (effectOn) {
			Debug.Log("sound: " + name);
		}
	}

	public void ClearMusic(AudioName name)
	{
		// Clears only when the named track is the remembered one; any other name leaves it in
		// place.
		if (hasMusic && curMusic == name) {
			hasMusic = false;
		}
	}

	public void TurnOnMusic()
	{
		musicOn = true;
		if (hasMusic) {
			PlaySound(curMusic, musicVolume);
		}
	}

	public void TurnOffMusic()
	{
		musicOn = false;
	}

	public void TurnOnEffect()
	{
		effectOn = true;
	}

	public void TurnOffEffect()
	{
		effectOn = false;
	}

}
