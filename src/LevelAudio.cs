/*
 * Adds two audio sources to its object at start and assigns the background clip to the first;
 * nothing here plays them.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelAudio : MonoBehaviour
{
	public AudioSource audio_source, audio_source1;
	public AudioClip bg_clip, start_clip, car_crash_clip;

	public virtual void Start()
	{
		audio_source = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		audio_source1 = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		audio_source.audio.clip = bg_clip;
	}

	public virtual void Update()
	{
	}
}
