/*
 * Slides this object sideways between three anchor positions in answer to forward and backward GUI
 * buttons. A click in MouseEventCall raises a one-shot is_forward or is_backward flag, which
 * Update turns into one step of mode through the two switch methods, clamped at ONE and THREE.
 * GetTransform maps mode to transform1, transform2 or transform3, and MoveLerp eases this object's
 * x toward that anchor every frame. The click sound follows the static
 * LevelSelectionManager.sound.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelSlider : MonoBehaviour {
    public bool is_forward;
    public bool is_backward;
    public LEVEL_SLIDER_MODE mode;
    public GUITexture forward_gui_texture;
    public GUITexture backward_gui_texture;
    public Transform transform1;
    public Transform transform2;
    public Transform transform3;
    public Transform Panel_1;
    public Transform Panel_2;
    public Transform Panel_3;
    public int texture_1 = 1;
    public int texture_2 = 2;
    public int texture_3 = 3;
    private bool is_right_direction;
    private bool is_left_direction;
    public GUITexture right_texture;
    public GUITexture left_texture;
    public AudioClip audio_clip;
    public float speed;
    
    // Use this for initialization
    public virtual void Start () {
        // Starts at the first anchor and pins the three panels onto the anchor positions; this
        // object itself is not moved here.
        mode = LEVEL_SLIDER_MODE.ONE;
        Panel_1.position = transform1.position;
        Panel_2.position = transform2.position;
        Panel_3.position = transform3.position;
    }

    // Update is called once per frame
    public virtual void Update () {
        this.MouseEventCall();
        // MouseEventCall sets these flags and they are consumed in the same frame, so each click
        // moves mode by exactly one step.
        if (is_forward) {
            mode = PositiveswitchMovement(mode);
            is_forward = !is_forward;
        }
        if (is_backward) {
            mode = NegativeswitchMovement(mode);
            is_backward = !is_backward;
        }
        // The direction flags stay set after a click, so easing toward the current anchor runs
        // every frame; before the first click neither is set and the object stays where it was
        // placed.
        if (is_right_direction) MoveLerp (transform.position, GetTransform(mode).position);
        if (is_left_direction) MoveLerp (transform.position, GetTransform(mode).position);
    }
    
    public virtual void MouseEventCall () {
        if (Input.GetMouseButtonDown(0)) {
            if (forward_gui_texture.HitTest(Input.mousePosition)) {
                if (LevelSelectionManager.sound == true)
                    audio.PlayOneShot(audio_clip);
                is_forward = true;
                is_backward = false;
                is_right_direction = true;
                is_left_direction = false;
            }
            if (backward_gui_texture.HitTest(Input.mousePosition)) {
                if (LevelSelectionManager.sound == true)
                    audio.PlayOneShot(audio_clip);
                is_forward = false;
                is_backward = true;
                is_right_direction = false;
                is_left_direction = true;
            }
        }
    }
    
//////switchMovement according to state
    public virtual LEVEL_SLIDER_MODE PositiveswitchMovement(LEVEL_SLIDER_MODE current_mode){
        // Forward steps ONE to TWO to THREE and stays at THREE; any other value logs and returns
        // the enum's default.
        if (current_mode == LEVEL_SLIDER_MODE.ONE )
            return LEVEL_SLIDER_MODE.TWO;
        else if (current_mode == LEVEL_SLIDER_MODE.TWO )
            return LEVEL_SLIDER_MODE.THREE;
        else if (current_mode == LEVEL_SLIDER_MODE.THREE )
            return LEVEL_SLIDER_MODE.THREE;
        else {
            Debug.Log("Error");
            return default(LEVEL_SLIDER_MODE);
        }
    }
    
    /// <summary>
    /// Mirror of the forward step, stopping at ONE.
    /// </summary>
    public virtual LEVEL_SLIDER_MODE NegativeswitchMovement(LEVEL_SLIDER_MODE current_mode){
        if (current_mode == LEVEL_SLIDER_MODE.THREE )
            return LEVEL_SLIDER_MODE.TWO;
        else if (current_mode == LEVEL_SLIDER_MODE.TWO )
            return LEVEL_SLIDER_MODE.ONE;
        else if (current_mode == LEVEL_SLIDER_MODE.ONE )
            return LEVEL_SLIDER_MODE.ONE;
        else {
            Debug.Log("Error");
            return default(LEVEL_SLIDER_MODE);
        }
    }
    
//////Get current transform by enum
    public virtual Transform GetTransform (LEVEL_SLIDER_MODE current_mode){
        // Any mode outside the three yields null, which Update would then dereference.
        if (current_mode == LEVEL_SLIDER_MODE.ONE)
            return transform1;
        else if (current_mode == LEVEL_SLIDER_MODE.TWO)
            return transform2;
        else if (current_mode == LEVEL_SLIDER_MODE.THREE)
            return transform3;
        return null;
    }
    
///////Transform movement
    public virtual void MoveLerp (Vector3 from , Vector3 to) {
        // Only x changes: each frame covers the fraction speed * smoothDeltaTime of the remaining
        // gap, so motion slows near the anchor. For example speed 5 at 0.02 s per frame moves x
        // from 0 toward 10 by 1 on the first frame.
        Vector3 v3 = transform.position;
        v3.x = Mathf.Lerp(from.x, to.x, speed * Time.smoothDeltaTime);
        transform.position = v3;
    }
}
