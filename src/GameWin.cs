/*
 * Win overlay buttons: a click on Playagain or menuButton plays the click clip when sound is on
 * and, after 0.5 s, loads build index 0 or 2 respectively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameWin : MonoBehaviour
{
	public GUITexture Playagain;
    public GUITexture menuButton;
    public AudioClip audio_clip;

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (Playagain.HitTest(Input.mousePosition))
			{
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				// The 0.5 s delay lets the click clip play before the scene is replaced.
				StartCoroutine(LoadGamePlay(0.5f));
			}
            if (menuButton.HitTest(Input.mousePosition))
            {
                if (LevelSelectionManager.sound == true)
                {
                    audio.PlayOneShot(audio_clip);
                }
                StartCoroutine(GoToMenu(0.5f));
            }
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(0);
	}
	public virtual IEnumerator GoToMenu(float time)
    {
        yield return new WaitForSeconds(time);
        Application.LoadLevel(2);
    }
}
