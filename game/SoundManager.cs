using UnityEngine;

/// <summary>
/// Plays the game's sounds, the AudioSources under its object, while the saved sound setting is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	/// <summary>
	/// The saved setting: on unless GLOBAL.kIsSoundOnOffKey holds 0.
	/// </summary>
	public bool isSoundOn
	{
		get { return PlayerPrefs.GetInt(GLOBAL.kIsSoundOnOffKey, 1) != 0; }
	}

	void Awake()
	{
		instance = this;
	}

	public void PlayBackgroundSound()
	{
		playSound("background");
	}

	public void PlayboxCompleteSound()
	{
		playSound("box complete");
	}

	public void StopAllSound()
	{
		foreach (Transform sound in transform)
		{
			sound.GetComponent<AudioSource>().Stop();
		}
	}

	void playSound(string soundName)
	{
		if (isSoundOn)
		{
			transform.FindChild(soundName).GetComponent<AudioSource>().Play();
		}
	}
}
