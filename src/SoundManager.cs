using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persists across scene loads and owns the saved music and SFX volume settings.
/// </summary>
public class SoundManager : MonoBehaviour
{
	//Number of background music track 
	public	int						NumOfTracks;
	
	//Current track number
	private	int						CurrentTrackNumber;
	
	//the audio list for all background musics
	private	List<AudioClip>			TrackList;
	
	void Awake ()
	{	
		DontDestroyOnLoad(gameObject);
		// Volume is read before the first-boot defaults are written, so on a fresh install this is
		// 0 until PlayBG or SetMusicVolume runs.
		audio.volume = GetMusicVolume();
		
		// Writes defaults of 0.9 SFX and 0.4 music only once, guarded by the firstVolumeBoot flag.
		if(PlayerPrefs.GetInt("firstVolumeBoot") != 1)
		{
			PlayerPrefs.SetFloat("SFXVolume", 0.9f);
			PlayerPrefs.SetFloat("MusicVolume", 0.4f);
			PlayerPrefs.SetInt("firstVolumeBoot", 1);
		}
	}
	
	//Play the background music by the given file name
	public void PlayBG(string BGFileName, bool isLoop, bool forcePlay)
	{
		audio.volume = GetMusicVolume();
		audio.clip = Resources.Load(BGFileName) as AudioClip;
		audio.loop = isLoop;
		audio.Play ();
	}
	
	//Set the volume of music
	public void SetMusicVolume(float Volume)
	{
		PlayerPrefs.SetFloat("MusicVolume", Volume);
		PlayerPrefs.Save();
		
		audio.volume = Volume;
	}
	//Get the volume of music
	public float GetMusicVolume()
	{
		return PlayerPrefs.GetFloat("MusicVolume");
	}
	
	//Set the volume of SFX
	public void SetSFXVolume(float Volume)
	{
		PlayerPrefs.SetFloat("SFXVolume", Volume);
		PlayerPrefs.Save();
		// Also pushes the value to the SoundHandler, which must exist with its tag in the current
		// scene.
		GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().SetSFXVolume(Volume);
	}
	//Get the volume of SFX
	public float GetSFXVolume()
	{
		return PlayerPrefs.GetFloat("SFXVolume");
	}
}
