/*
 * Handles the two buttons of a time-up screen: after a 0.5 second wait, Play again reloads the
 * open scene and Menu loads scene index 1. Each plays the click sound while
 * LevelSelectionManager.sound is on.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeUpScreen : MonoBehaviour {
    public GUITexture Playagain;
    public GUITexture Menu;
    /// <summary>
    /// Scene index that LevelSelect loads.
    /// </summary>
    public int _levelselection ;
    public AudioClip audio_clip;
    
    // Update is called once per frame
    public virtual void Update () {
        if (Input.GetMouseButtonDown(0)) {
            if (Playagain.HitTest(Input.mousePosition)) {
                if (LevelSelectionManager.sound == true)
                    audio.PlayOneShot(audio_clip);
                StartCoroutine(LoadGamePlay(0.5f));
            }
            if (Menu.HitTest(Input.mousePosition)) {
                if ( LevelSelectionManager.sound == true)
                    audio.PlayOneShot(audio_clip);
                StartCoroutine(GoToMenu(0.5f));
            }
        }
    }
    
    public virtual System.Collections.IEnumerator LoadGamePlay (float time) {
        yield return new WaitForSeconds(time);
        // Reloads the current scene by its own index, so the level restarts from its initial
        // state.
        Application.LoadLevel (Application.loadedLevel);
    }
    
    public virtual System.Collections.IEnumerator LevelSelect (float time) {
        yield return new WaitForSeconds(time);
        Application.LoadLevel(_levelselection);
    }
    
    public virtual System.Collections.IEnumerator GoToMenu (float time) {
        yield return new WaitForSeconds(time);
        Application.LoadLevel(1);
    }
}
