/*
 * Win overlay: spawns the houseadpop prefab on its 20th frame. Playagain reloads the current
 * level, and NextLevel loads the next build index; either button first removes the popup, then
 * plays the click clip when sound is on and waits 0.5 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WinScreen : MonoBehaviour
{
	public GUITexture Playagain;
    public GUITexture NextLevel;
	public int level;
    public AudioClip audio_clip;
	public int tim;

	public virtual void Start()
	{
		// Captured at start; NextLevel loads level + 1, so finishing index 5 loads index 6.
		level = Application.loadedLevel;
	}

	public virtual void Update()
	{
		tim++;
		if (tim == 20)
		{
            Instantiate(Resources.Load("houseadpop"));
		}
		if (Input.GetMouseButtonDown(0))
		{
		    if (Playagain.HitTest(Input.mousePosition))
			{
                Destroy(GameObject.Find("houseadpop(Clone)"));
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				StartCoroutine(LoadGamePlay(0.5f));
			}
			if (NextLevel.HitTest(Input.mousePosition))
			{
                Destroy(GameObject.Find("houseadpop(Clone)"));
				if (LevelSelectionManager.sound == true)
				{
					audio.PlayOneShot(audio_clip);
				}
				StartCoroutine(NextLevelSelect(0.5f));
			}
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual IEnumerator NextLevelSelect(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(level + 1);
	}
}
