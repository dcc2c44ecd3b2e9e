/*
 * Pause overlay buttons. Continue clears PauseScript.isPaused and reactivates touch control.
 * Restart and Menu set restartClicked, restore timeScale to 1 and, after 0.5 s, reload this level
 * or load build index 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PauseMenuScreen : MonoBehaviour
{
	public GUITexture ContinueTex;
    public GUITexture RestartTex;
    public GUITexture MenuButton;
    public int level;
    public AudioClip audio_clip;
    [NonSerialized]
    public static bool restartClicked;

	public virtual void Start()
	{
		level = Application.loadedLevel;
		// restartClicked is static and survives scene loads, so it is reset here; while it is
		// true, PauseScript stops pausing and Car_parked leaves the pause screen up.
		restartClicked = false;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (ContinueTex.HitTest(Input.mousePosition))
			{
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				TouchControl.controle_active = true;
				PauseScript.isPaused = false;
			}
			if (RestartTex.HitTest(Input.mousePosition))
			{
				restartClicked = true;
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				TouchControl.controle_active = true;
				// WaitForSeconds uses scaled time, so timeScale must be 1 before the coroutine
				// starts, or the 0.5 s wait would never end while paused.
				Time.timeScale = 1f;
				StartCoroutine(LoadGamePlay(0.5f));
			}
			if (MenuButton.HitTest(Input.mousePosition))
			{
				restartClicked = true;
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				TouchControl.controle_active = true;
				Time.timeScale = 1f;
				StartCoroutine(LevelSelectionScreen(0.5f));
			}
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual IEnumerator LevelSelectionScreen(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(2);
	}
}
