/*
 * The game's sound: one looping background source (backGround), one source for short clips
 * (clipGround, its volume the effects setting) and extra sources for clips a caller wants to stop
 * itself. Clips load from Resources by path.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SoundManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundManager>();
				instance.backGround = go.AddComponent<AudioSource>();
				instance.backGround.loop = true;
				instance.clipGround = go.AddComponent<AudioSource>();
			}
			return instance;
		}
	}

	public AudioSource backGround;
	public AudioSource clipGround;
	readonly List<AudioSource> sources = new List<AudioSource>();

	public void PlayBack(string clipPath)
	{
		backGround.clip = Resources.Load<AudioClip>(clipPath);
		backGround.Play();
	}

	public void StopBack()
	{
		backGround.Stop();
	}

	public void PlayClip(string clipPath)
	{
		AudioClip clip = Resources.Load<AudioClip>(clipPath);
		if (clip != null)
			clipGround.PlayOneShot(clip);
	}

	/// <summary>Plays the clip on a source of its own, at the effects volume, and returns it so the caller can stop it.</summary>
	public AudioSource PlaySourceClip(string clipPath)
	{
		AudioSource source = sources.Find(s => !s.isPlaying);
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
			sources.Add(source);
		}
		source.volume = clipGround.volume;
		source.clip = Resources.Load<AudioClip>(clipPath);
		source.Play();
		return source;
	}
}
