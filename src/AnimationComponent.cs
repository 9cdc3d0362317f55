/*
 * Animates a sprite sheet by moving the renderer material's texture offset across a grid of
 * totalColumns by totalRows frames, numbered from 1 left to right and then top to bottom. Start
 * sizes the texture scale to one cell and picks the first clip, or all frames when no clips are
 * set. It then schedules AnimationUpdate every animationDelay seconds with InvokeRepeating. Play,
 * PlayOnce, Pause and Stop only change the frame range and the pause flags that the next scheduled
 * tick reads.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(TextureComponent))]
public class AnimationComponent : MonoBehaviour
{
	/// <summary>
	/// Filled in Start from the TextureComponent on the same object; without one, the component
	/// logs an error and destroys itself.
	/// </summary>
	public TextureComponent _textureComponent;
	/// <summary>
	/// Clips set in the Inspector; entry 0 is the one selected at Start.
	/// </summary>
	public _Animation[] animations;	
	
	public float animationDelay=0.05f;
	/// <summary>
	/// Current frame, 1-based; each tick advances it by one before it is drawn.
	/// </summary>
	public int frameNumber=1;
	
	float _frameWidth;
	float _frameHeight;
	
	public float originalWidth;
	public float originalHeight;
	
	public int totalColumns;
	public int totalRows;
	public int totalFrames;
	
	/// <summary>
	/// Inclusive frame range of the current clip.
	/// </summary>
	int maxFrame;
	int minFrame;
	int rowNumber;
	int columnNumber;
	
	bool bPause;
	public bool bPlayOnce;
	 
	public string currentAnimName=string.Empty;
	public bool playAutomatically=true;
	
	void Start()
	{
		if(gameObject.GetComponent<TextureComponent>()!=null)
		{
			_textureComponent=gameObject.GetComponent<TextureComponent>();
		}
		else
		{
			Debug.LogError("Texture Component missing please add");
			Destroy(this);
		}
		
		//Update the height and width of uv if the total column and rows is different
		_frameWidth=1f/totalColumns;
	    _frameHeight=1f/totalRows;
		// A scale of 1/columns by 1/rows shows one cell, and an offset y of 1 - height puts that
		// cell in the top row; UV y grows upward.
		renderer.material.mainTextureScale=new Vector2(_frameWidth,_frameHeight);
		renderer.material.mainTextureOffset=new Vector2(0f,1f-_frameHeight);
		
		if(animations==null || animations.Length==0)
		{
			minFrame=1;maxFrame=totalFrames;
		}
		else
		{
			minFrame=animations[0]._startFrame;
			maxFrame=animations[0]._endFrame;
			currentAnimName=animations[0]._name;
		}
		
		if(playAutomatically==false)
		{
			bPause=true;
		}
		
		  // The first tick comes after one delay; ChangeAnimationSpeed cancels and reschedules it.
		  InvokeRepeating("AnimationUpdate",animationDelay,animationDelay);
	}
	
	void Update()
	{
	}
	
	//User Functions
	
	public void Pause()
	{
		bPause=true;
	}
	
	public void Stop()
	{
		bPause=true;
		// Only the counter is reset and nothing is redrawn, so the current image stays until the
		// next unpaused tick.
		frameNumber=minFrame;
	}
	
	public void Play(int index)
	{
		Debug.Log("index:"+animations.Length+"Actual index"+index);
		if(index>=animations.Length||index<0)
		{
			Debug.LogError("Error in Animation:  Index is more than the number of animations found.");
		}
		else
		{
			
			minFrame=animations[index]._startFrame;
			maxFrame=animations[index]._endFrame;
			currentAnimName=animations[index]._name;
			bPause=false;
			
			bPlayOnce=false;
		}
	}
	/// <summary>
	/// Plays the clip through once; AnimationUpdate pauses it after wrapping.
	/// </summary>
	public void PlayOnce(int index)
	{		
		if(index>=animations.Length||index<0)
		{
			Debug.LogError("Error in Animation:  Index is more than the number of animations found.");
		}
		else
		{
			minFrame=animations[index]._startFrame;
			maxFrame=animations[index]._endFrame;
			currentAnimName=animations[index]._name;
			bPause=false;
			
			bPlayOnce=true;
		}
	}
	
	public void Play(string _animName)
	{
		// The first clip whose name matches is played; with no match, the current clip keeps
		// running.
		for(int i=0;i<animations.Length;i++)
		{
			if(animations[i]._name==_animName)
			{
				minFrame=animations[i]._startFrame;
			    maxFrame=animations[i]._endFrame;
				currentAnimName=animations[i]._name;
				bPause=false;
				bPlayOnce=false;
				return;
			}
		}
		
		Debug.LogError("Error in Animation:  Animation by the given name not found.");
	}
	
	void AnimationUpdate()
	{
		if(!bPause)
		{
		frameNumber=frameNumber+1;
		// A clip played from a frame short of its start begins at its first frame.
		if(frameNumber<minFrame)
			frameNumber=minFrame;
		// After the last frame it wraps to minFrame. In play-once mode it also pauses, but that
		// tick still draws minFrame.
		if(frameNumber>maxFrame)
		{
			if(bPlayOnce==true)
			{
				frameNumber=minFrame;
				bPause=true;
			}
			else
			frameNumber=minFrame;
		}
		
		// Example with 4 columns: frame 6 gives row floor(5/4)+1 = 2 and column 6%4 = 2. Frame 4
		// gives 4%4 = 0, which becomes column 4.
		rowNumber=(int)Mathf.Floor((frameNumber-1f)/totalColumns)+1;
			
		columnNumber=frameNumber%totalColumns;
			
			
		columnNumber=(columnNumber==0)?totalColumns:columnNumber;
			
		renderer.material.mainTextureOffset=new Vector2((columnNumber-1)*_frameWidth,1f-(rowNumber*_frameHeight));
		}
	}
	
	public void ChangeAnimationSpeed(float _speed)
	{
		animationDelay=_speed;
		// Cancelling first keeps two schedules from running side by side at the old and new
		// delays.
		CancelInvoke("AnimationUpdate");
		InvokeRepeating("AnimationUpdate",animationDelay,animationDelay);
	}
}

/// <summary>
/// Serializable so clips can be set in the Inspector; start and end are inclusive 1-based frame
/// numbers.
/// </summary>
[Serializable]
public class _Animation
{
	public string _name;
	public int _startFrame;
	public int _endFrame;
}
