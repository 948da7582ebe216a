/*
 * Plays SpriteFrames on the Image of its object at 15 frames a second, once (then it stops on the
 * last frame) or looping, after Rewind.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UGUISpriteAnimation : MonoBehaviour
{
	const float FrameRate = 15f;

	public List<Sprite> SpriteFrames = new List<Sprite>();
	public WrapMode wrapMode = WrapMode.Loop;

	Image image;
	float time;
	bool playing;

	/// <summary>Starts again from the first frame.</summary>
	public void Rewind()
	{
		time = 0f;
		playing = true;
		ShowFrame(0);
	}

	void Update()
	{
		if (!playing || SpriteFrames == null || SpriteFrames.Count == 0)
			return;
		time += Time.deltaTime;
		int frame = (int)(time * FrameRate);
		if (frame >= SpriteFrames.Count)
		{
			if (wrapMode == WrapMode.Once)
			{
				playing = false;
				frame = SpriteFrames.Count - 1;
			}
			else
			{
				frame %= SpriteFrames.Count;
			}
		}
		ShowFrame(frame);
	}

	void ShowFrame(int frame)
	{
		if (SpriteFrames == null || frame >= SpriteFrames.Count)
			return;
		if (image == null)
			image = gameObject.AddMissingComponent<Image>();
		image.sprite = SpriteFrames[frame];
	}
}
