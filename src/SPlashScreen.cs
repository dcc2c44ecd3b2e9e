/*
 * Splash screen: when a click's ray from the UICamera hits an object named SplashTab, it waits 0.5
 * s, stores Next_Screen in Preloader.level_int and loads the preloader scene at
 * Preloader.perloader_int, which then streams the chosen level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SPlashScreen : MonoBehaviour
{
    public GUITexture Splash_screen;
    public int Next_Screen;
    public AudioSource audio_source;
    public AudioClip audio_clip;
    public Camera MyCam3;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        audio_source = Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        audio_source.clip = audio_clip;
        audio_source.playOnAwake = false;
        MyCam3 = (GameObject.Find("UICamera")).camera;
    }

    public virtual void Update()
    {
        // If the UICamera object has no Camera component, clicks are ignored.
        if (MyCam3 == null)
        {
            return;
        }
        Ray ray = MyCam3.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = default(RaycastHit);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            Debug.Log(hit.transform.name);
            if (hit.transform.name == "SplashTab")
            {
                StartCoroutine(LoadGamePlay(0.5f));
            }
        }
    }

    public virtual IEnumerator LoadGamePlay(float time)
    {
        yield return new WaitForSeconds(time);
        // The target is passed through a static because this object is destroyed when the
        // preloader scene loads.
        Preloader.level_int = Next_Screen;
        Application.LoadLevel(Preloader.perloader_int);
    }
}
