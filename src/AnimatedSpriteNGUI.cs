/*
 * Plays a flip-book animation on a UISprite by switching its sprite name to the next entry of
 * frames every frameDuration seconds; a non-looping animation deactivates its object after the
 * last frame.
 */
using UnityEngine;
using System; 
using SimpleJSON;

[AddComponentMenu("NGUI/UI/Sprite Animation")]
[RequireComponent(typeof(UISprite))]

public class AnimatedSpriteNGUI : MonoBehaviour
{
	/// <summary>
	/// Animation framerate.
	/// </summary>
	public float frameDuration = 1f / 30f;

	public bool isLoop;
	GameObject myGameObject;
	public int loopCounter;
	
	
	public String[] frames;
	

	UISprite mSprite;
	float mDelay = 0f;
	int mIndex = 0;

	void Start ()
	{
		mSprite = GetComponent<UISprite>();
		myGameObject = gameObject;
	}
	void Update () 
	{
		if (frames.Length > 1)
		{
			mDelay += Time.deltaTime;

			if (frameDuration < mDelay)
			{
				if (frameDuration > 0f)
				{
					// Subtracting keeps the leftover time, so with 1/30 s frames a delay of 0.05 s
					// carries about 0.0167 s into the next frame.
					mDelay -= frameDuration;
				}
				else 
				{
					mDelay = 0f;
				}

				if(++mIndex >= frames.Length)
				{
					mIndex = 0;
					if(!isLoop)
					{
						NGUITools.SetActive(myGameObject, false);
					}
				}
		
				
				mSprite.spriteName = frames[mIndex];
				mSprite.MakePixelPerfect();
			}
		}
	}
	
	public void ResetSprite()
	{
		mIndex = 0;
	}
}
