/*
 * Counts elapsed play time into a TextMesh as minutes:seconds:hundredths and raises the static
 * timeup once the level's limit is reached: 2 minutes for build indices below 18, and 4 minutes
 * from 18 on.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	public int minutes;
	public int seconds;
	public float miliseconds;
	public TextMesh timer;
	[NonSerialized]
    public static bool timeup;

	public virtual void Start()
	{
		Vector3 rootPosition = transform.root.position;
		rootPosition.y = 30f;
		transform.root.position = rootPosition;
		timer = (TextMesh)GetComponent(typeof(TextMesh));
		timeup = false;
	}

	public virtual void Update()
	{
		if (!timeup)
		{
			Clock();
		}
		if (Application.loadedLevel < 18)
		{
			if (minutes >= 2)
			{
				timeup = true;
			}
			else
			{
				timeup = false;
			}
		}
		if (Application.loadedLevel >= 18)
		{
			if (minutes >= 4)
			{
				timeup = true;
			}
			else
			{
				timeup = false;
			}
		}
	}

	public virtual void Clock()
	{
		// miliseconds counts hundredths; at 99 it rolls over, adding a second, and 60 seconds roll
		// into a minute.
		if (miliseconds >= 99)
		{
			if (seconds >= 59)
			{
				minutes++;
				seconds = 0;
			}
			else if (seconds >= 0)
			{
				seconds++;
			}
			miliseconds = 0;
		}
		miliseconds += Time.deltaTime * 100;
		timer.text = string.Empty + minutes + ":" + seconds + ":" + (int)miliseconds;
	}
}
