/*
 * Handles the driving HUD buttons and publishes their state through static fields that other
 * scripts read. Start finds the player car by name and sizes and places the joystick area
 * according to screen-size tiers. Update handles clicks on the level-selection and pause buttons.
 * Each frame it also recomputes handbrake and controle_active from all touches that are down.
 * Coroutines delay the scene load and hand a kinematic toggle to the car controller.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchControl : MonoBehaviour
{
    public GUITexture Acc;
    public GUITexture brake;
    public GUITexture gear;
    public GUITexture camera_change;
    public GUITexture levelselection;

    public GUITexture pauseButton;
    public GUITexture joystick_area;
    /// <summary>
    /// The static flags below are shared across instances and read by other scripts without a
    /// reference.
    /// </summary>
    [System.NonSerialized]
    public static int moveCar = 0;
    [System.NonSerialized]
    public static bool handbrake = false;
    /// <summary>
    /// True while a touch rests on any HUD control; SteeringControl also sets it while the wheel is
    /// held.
    /// </summary>
    [System.NonSerialized]
    public static bool controle_active = false;
    public Car_Controller carControllerScript;
    public Transform carControllerTransform;
    public Transform joystick_area_tran;
    public AudioClip audio_clip;
    [System.NonSerialized]
    public static bool is_only_accelerate = false;
    public GameObject JoyStick;

    public virtual void Awake()
    {
		Input.multiTouchEnabled = true;
	}

    public virtual void SetJoyStickTrue()
    {
        JoyStick.SetActive(true);
    }

    public virtual void SetJoyStickFalse()
    {
        JoyStick.SetActive(false);
    }

    public virtual void Start()
    {
        // Needs an object named "Player_car" in the scene. Find returns null otherwise, and
        // reading .transform would then throw.
        carControllerTransform = GameObject.Find("Player_car").transform;
        carControllerScript = (Car_Controller)carControllerTransform.GetComponent(typeof(Car_Controller));
        controle_active = false;
        moveCar = 0;
        // The tiers are tested in order and overlap, so the last one that matches wins. At 800x480
        // only this first tier applies.
        if ((((Screen.width > 480) || (Screen.height > 320)) && ((Screen.width < 855) || (Screen.height < 481))))
        {
            // A GUITexture's transform position is in viewport units, so 0.09 places it 9% of the
            // screen in from the left and bottom.
            Vector3 joypos = joystick_area_tran.transform.position;
            joypos.x = 0.09F;
            joystick_area_tran.transform.position = joypos;

            Vector3 joypos2 = joystick_area_tran.transform.position;
            joypos2.y = 0.09F;
            joystick_area_tran.transform.position = joypos2;

            // pixelInset is a Rect struct, so the copy is edited and then assigned back; editing
            // it in place would not stick.
            Rect joy_inset = joystick_area.pixelInset;
            joy_inset.width = 310;
            joystick_area.pixelInset = joy_inset;

            Rect joy_inset2 = joystick_area.pixelInset;
            joy_inset2.height = 310;
            joystick_area.pixelInset = joy_inset2;

        }
        if ((((Screen.width > 854) || (Screen.height > 480)) && ((Screen.width < 1025) || (Screen.height < 601))))
        {
            Vector3 joypos = joystick_area_tran.transform.position;
            joypos.x = 0.075F;
            joystick_area_tran.transform.position = joypos;

            Vector3 joypos2 = joystick_area_tran.transform.position;
            joypos2.y = 0.075F;
            joystick_area_tran.transform.position = joypos2;

            Rect joy_inset = joystick_area.pixelInset;
            joy_inset.width = 310;
            joystick_area.pixelInset = joy_inset;

            Rect joy_inset2 = joystick_area.pixelInset;
            joy_inset2.height = 310;
            joystick_area.pixelInset = joy_inset2;

        }
        if ((((Screen.width > 1024) || (Screen.height > 600)) && ((Screen.width < 1281) || (Screen.height < 801))))
        {
            Vector3 joypos = joystick_area_tran.transform.position;
            joypos.x = 0.06F;
            joystick_area_tran.transform.position = joypos;

            Vector3 joypos2 = joystick_area_tran.transform.position;
            joypos2.y = 0.065F;
            joystick_area_tran.transform.position = joypos2;

            Rect joy_inset = joystick_area.pixelInset;
            joy_inset.width = 310;
            joystick_area.pixelInset = joy_inset;

            Rect joy_inset2 = joystick_area.pixelInset;
            joy_inset2.height = 310;
            joystick_area.pixelInset = joy_inset2;

        }
        // At 480x320 none of the earlier tiers match, so only this compact 180-pixel layout is
        // used.
        if ((Screen.width < 481) || (Screen.height < 321))
        {
            Vector3 joypos = joystick_area_tran.transform.position;
            joypos.x = 0.15F;
            joystick_area_tran.transform.position = joypos;

            Vector3 joypos2 = joystick_area_tran.transform.position;
            joypos2.y = 0.11F;
            joystick_area_tran.transform.position = joypos2;

            Rect joy_inset = joystick_area.pixelInset;
            joy_inset.width = 180;
            joystick_area.pixelInset = joy_inset;

            Rect joy_inset2 = joystick_area.pixelInset;
            joy_inset2.height = 180;
            joystick_area.pixelInset = joy_inset2;

        }
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // On touch devices Unity emulates the mouse with the first touch, so a tap also counts
            // as a click here.
            if (levelselection.HitTest(Input.mousePosition))
            {
                if (LevelSelectionManager.sound == true)
                    audio.PlayOneShot(audio_clip);
                // The half-second delay lets the click sound play before the scene changes.
                StartCoroutine(LoadGamePlay(0.5F));
            }

            if (pauseButton.HitTest(Input.mousePosition))
            {
                if (LevelSelectionManager.sound == true)
                    audio.PlayOneShot(audio_clip);
                PauseScript.isPaused = true;
            }
        }

        // Reset every frame, so handbrake stays true only while some touch is on the brake.
        handbrake = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);

            // Ended and canceled touches are skipped, so lifting a finger changes nothing directly
            // here.
            if ((touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved ||
                 touch.phase == TouchPhase.Stationary))
            {
                if (Acc.GetScreenRect().Contains(touch.position) ||
                    brake.GetScreenRect().Contains(touch.position) || gear.GetScreenRect().Contains(touch.position) || 
                    joystick_area.GetScreenRect().Contains(touch.position) || camera_change.GetScreenRect().Contains(touch.position)
                    || levelselection.GetScreenRect().Contains(touch.position))
                    controle_active = true;
                if (brake.GetScreenRect().Contains(touch.position))
                    handbrake = true;
                if (joystick_area.GetScreenRect().Contains(touch.position))
                    is_only_accelerate = false;
                // A touch that begins outside all six controls clears controle_active. The result
                // depends on touch order, because a later touch in the loop overwrites an earlier
                // one's effect.
                if (touch.phase == TouchPhase.Began)
                    if (!Acc.GetScreenRect().Contains(touch.position))
                        if (!brake.GetScreenRect().Contains(touch.position))
                            if (!gear.GetScreenRect().Contains(touch.position))
                                if (!joystick_area.GetScreenRect().Contains(touch.position))
                                    if (!camera_change.GetScreenRect().Contains(touch.position))
                                        if (!levelselection.GetScreenRect().Contains(touch.position))
                                            controle_active = false;
            }
        }
    }
    public virtual IEnumerator LoadGamePlay(float time)
    {
        yield return new WaitForSeconds(time);
        // Loads the scene at build index 2.
        Application.LoadLevel(2);
    }
    public virtual IEnumerator StopMovement(float time)
    {
        yield return new WaitForSeconds(time);
        // Waits time seconds, then starts the car controller's RigidbodyKinematic coroutine with
        // the same delay and true.
        StartCoroutine(carControllerScript.RigidbodyKinematic(time, true));
    }
}
