/*
 * Lose overlay: on its 20th frame it instantiates the houseadpop prefab from Resources. A click on
 * Playagain reloads the current level, and a click on Levelselection loads the build index in
 * _levelselection; either button first removes the popup, then plays the click clip when sound is
 * on and waits 0.5 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LoseScreen : MonoBehaviour
{
	public GUITexture Playagain;
	public GUITexture Levelselection;
	public int _levelselection;
    public AudioClip audio_clip;
	public int tim;

	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// tim only grows, so the popup is spawned once, on frame 20.
		tim++;
		if (tim == 20)
		{
            Instantiate(Resources.Load("houseadpop"));
		}
		if (Input.GetMouseButtonDown(0))
		{
			if (Playagain.HitTest(Input.mousePosition))
			{
                // Instantiate names the copy with a (Clone) suffix, which is the name searched for
                // here.
                Destroy(GameObject.Find("houseadpop(Clone)"));
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				StartCoroutine(LoadGamePlay(0.5f));
			}
			if (Levelselection.HitTest(Input.mousePosition))
			{
                Destroy(GameObject.Find("houseadpop(Clone)"));
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				StartCoroutine(LevelSelect(0.5f));
			}
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual IEnumerator LevelSelect(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(_levelselection);
	}
}
