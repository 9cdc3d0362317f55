/*
 * Plays sound effects from Resources through a pool of four AudioSources. Play takes the first
 * source that is not playing, so at most four effects sound together and a request made while all
 * four are busy is dropped. Each Play reads the volume from the SFXVolume PlayerPref. Stop matches
 * playing sources by clip name, and StopAll halts every busy source.
 */
using UnityEngine;


public class SoundHandler : MonoBehaviour
{
	public	AudioSource			audio1;
	public	AudioSource			audio2;
	public	AudioSource			audio3;
	public	AudioSource			audio4;

	public	static	float		audioVolume;
	public	static	float		volumeRatio;

	public SoundHandler()
	{
	}

	void Awake ()
	{	
	}

	//Play the audio with respective names which is located in Resources
	public void Play(string SoundFileName, bool isLoop = false)
	{
		// Because this reads PlayerPrefs on every call, a value stored by SetSFXVolume lasts only
		// until the next Play.
		audioVolume = GetSFXVolume();
		if (!audio1.isPlaying)
		{	
			audio1.clip = Resources.Load(SoundFileName) as AudioClip;	
			audio1.loop = isLoop;
			audio1.volume = audioVolume ;
			audio1.Play ();
		}
		else
		{
			if (!audio2.isPlaying)
			{	
				audio2.clip = Resources.Load(SoundFileName) as AudioClip;
				audio2.loop = isLoop;
				audio2.volume = audioVolume ;
				audio2.Play ();	
			}
			else
			{
				if (!audio3.isPlaying)
				{
					audio3.clip = Resources.Load(SoundFileName) as AudioClip;
					audio3.loop = isLoop;
					audio3.volume = audioVolume ;
					audio3.Play ();	
				}
				else
				{
					if (!audio4.isPlaying)
					{
						audio4.clip = Resources.Load(SoundFileName) as AudioClip;
						audio4.loop = isLoop;
						audio4.volume = audioVolume ;
						audio4.Play ();	
					}
				}
			}
		}
	}
	
	//Stop the audio with respective names which is played in Play()
	public void Stop(string _name)
	{
		if(audio1.isPlaying)
		{
			// Each source playing a clip with this name is stopped, so duplicate copies of one
			// effect all stop.
			if(audio1.clip.name.Equals(_name))
			{
				audio1.Stop ();
			}
		}
		
		if(audio2.isPlaying)
		{
			if(audio2.clip.name.Equals(_name))
			{
				audio2.Stop ();
			}
		}
		
		if(audio3.isPlaying)
		{
			if(audio3.clip.name.Equals(_name))
			{
				audio3.Stop ();
			}
		}
		
		if(audio4.isPlaying)
		{
			if(audio4.clip.name.Equals(_name))
			{
				audio4.Stop ();
			}
		}
	}
	
	//Set the SFX volume
	public void SetSFXVolume(float Volume)
	{
		audioVolume = Volume;
	}
	
	//Get the SFX volume
	public float GetSFXVolume()
	{
		return PlayerPrefs.GetFloat("SFXVolume");
	}
	
	//Stops all the playing audios
	public void StopAll()
	{
		if(audio1.isPlaying)
		{
			audio1.Stop ();
		}
		
		if(audio2.isPlaying)
		{
			audio2.Stop ();
		}
		
		if(audio3.isPlaying)
		{
			audio3.Stop ();
		}
		
		if(audio4.isPlaying)
		{
			audio4.Stop ();
		}
	}
	
	public static void SetVolume(float _volume)
	{
		volumeRatio = _volume;
	}
}
