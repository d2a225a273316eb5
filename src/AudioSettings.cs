/*
 * Stores the sound-effect and music volumes in PlayerPrefs, each 1 when unset, and exposes the
 * last awoken instance statically.
 */
using UnityEngine;

public class AudioSettings : MonoBehaviour
{
	public static AudioSettings instance = null;
	
	public float SfxVolume
	{
		get { return PlayerPrefs.GetFloat("SfxVolume", 1); }
		set { PlayerPrefs.SetFloat("SfxVolume", value); }
	}
	
	public float MusicVolume
	{
		get { return PlayerPrefs.GetFloat("MusicVolume", 1); }
		set { PlayerPrefs.SetFloat("MusicVolume", value); }
	}
	
	private void Awake()
	{
		instance = this;
	}
	
	public bool ToggleSFX()
	{
		// Below 0.01 counts as off, so a stored 0.005 becomes 1 and the method returns false,
		// meaning not muted.
		SfxVolume = SfxVolume < 0.01f ? 1 : 0;
		return SfxVolume < 0.01f;
	}
	
	public bool ToggleMusic()
	{
		MusicVolume = MusicVolume < 0.01f ? 1 : 0;
		return MusicVolume < 0.01f;
	}
}
