/*
 * Runs a two-button menu. A click on accept or back plays audio_clip, swaps in the pressed
 * texture, and half a second later stores gamelevel or backlevel in Preloader.level_int and
 * additively loads the scene at Preloader.perloader_int.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UISelection : MonoBehaviour {
	public Texture accept_down_texture;
	public Texture back_down_texture;
	public GUITexture accept;
	public GUITexture back;
	public AudioClip audio_clip;
	public int gamelevel;
	public int backlevel;
	
	public virtual void  Start () {
		
	}
	
	public virtual void  Update () {
	if (Input.GetMouseButtonDown (0)) {
			if (accept.HitTest (Input.mousePosition)) {
				print ("Hello");
				audio.PlayOneShot (audio_clip);
				accept.texture = accept_down_texture;
				// The string form passes 0.5 as the coroutine's time argument, which gives the
				// sound and the pressed texture half a second before loading.
				StartCoroutine ("LoadGamePlay", 0.5f);
				// One choice a visit: the coroutine runs on, and later clicks are ignored.
				enabled = false;
		
			} else if (back.HitTest (Input.mousePosition)) {
				audio.PlayOneShot (audio_clip);
				back.texture = back_down_texture;
				StartCoroutine ("LoadBackLevel", 0.5f);
				enabled = false;
		
			}
		}
	}
	
	public virtual IEnumerator  LoadGamePlay ( float time  ){
		yield return new WaitForSeconds(time);
		// level_int is set before the load, so it is already in place when the loaded scene
		// starts.
		Preloader.level_int = gamelevel;
		Application.LoadLevelAdditive(Preloader.perloader_int);
		
	}
	
	public virtual IEnumerator  LoadBackLevel ( float time  ){
		yield return new WaitForSeconds(time);
		Preloader.level_int = backlevel;
		Application.LoadLevelAdditive(Preloader.perloader_int);
		
	}
}
