/*
 * Draws an on-screen steering wheel and turns one tracked finger's circular motion into a wheel
 * angle. Update tracks the finger and builds up finalangle. When released, the wheel eases back to
 * zero. OnGUI draws the wheel rotated by finalangle and publishes it as x in the range -1 to 1. It
 * also sets the shared TouchControl.controle_active flag while the wheel is being touched.
 */
using UnityEngine;

[System.Serializable]
public class SteeringControl : MonoBehaviour
{
    public Texture2D wheel;
    /// <summary>
    /// Drawing area in GUI coordinates, where y grows downward from the top. touchrect is the
    /// slightly larger hit area around it.
    /// </summary>
    public Rect rect;
    public Rect touchrect;
    public Vector2 pivotpoint;
    public Vector2 tpos1;
    public Vector2 tpos2;
    /// <summary>
    /// Accumulated wheel rotation in degrees, kept within -360..360.
    /// </summary>
    public float finalangle;
    public float angletpos1;
    public float angletpos1final;
    public float angletpos2;
    public float angletpos2final;
    public float angletpos3final;
    public bool returning;
    /// <summary>
    /// Degrees the wheel turns per degree the finger sweeps around the pivot.
    /// </summary>
    public float factor = 1;
    /// <summary>
    /// The fingerId holding the wheel, or -1 when no finger holds it.
    /// </summary>
    public int fingerid = -1;
    public float x;
    public virtual void Start()
    {

    }
    public virtual void Awake()
    {
        Input.multiTouchEnabled = true;
        int width = Screen.width;
        int height = Screen.height;
        // Both size checks can pass, for example at 800x300. The small-screen block runs second,
        // so its rects are the ones kept.
        if ((width > 480) || (height > 320))
        {
            rect = new Rect(0.0F, (Screen.height - 350), 340.0F, 340.0F);
            touchrect = new Rect(0.0F, (Screen.height - 350), 350.0F, 350.0F);
        }
        if ((width < 481) || (height < 321))
        {
            rect = new Rect(20.0F, (Screen.height - 165), 160.0F, 160.0F);
            touchrect = new Rect(15.0F, (Screen.height - 175), 175.0F, 175.0F);
        }
    }
    public virtual void Update()
    {
        // The pivot is the centre of rect, recomputed every frame. For rect (20, h-165, 160, 160)
        // it is (100, h-85).
        pivotpoint = new Vector2(rect.x + rect.width * 0.5F, rect.y + rect.height * 0.5F);

        if (returning)
        {
            // Returns toward zero at 250 degrees per second.
            finalangle = Mathf.MoveTowards(finalangle, 0, Time.deltaTime * 250);
        }

        int count = Input.touchCount;
        for (int i = 0; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);
            // Touch y counts up from the bottom, so it is flipped to match the GUI-space rects.
            Vector2 touchPos = new Vector2(touch.position.x, Screen.height - touch.position.y);
            // A new finger takes the wheel only when no finger holds it.
            if (touch.phase == TouchPhase.Began && touchrect.Contains(touchPos) && (fingerid < 0))
            {
                TouchControl.controle_active = true;
                returning = false;
                tpos1 = touchPos;
                fingerid = touch.fingerId;
                Vector2 cachetouch = tpos1 - pivotpoint;
                angletpos1 = Mathf.Atan2(cachetouch.y, cachetouch.x) * Mathf.Rad2Deg;
                // Atan2 gives -180..180, which is mapped to 0..360. For example, -90 becomes 270.
                if (!(angletpos1 >= 0))
                    angletpos1 = 360 + angletpos1;
                angletpos1final = angletpos1;
            }

            if ((touch.phase == TouchPhase.Moved) || (touch.phase == TouchPhase.Stationary))
            {
                if (touchrect.Contains(touchPos) && (touch.fingerId == fingerid))
                {
                    TouchControl.controle_active = true;
                    tpos2 = touchPos;
                    Vector2 cachetouch2 = tpos2 - pivotpoint;
                    angletpos2 = Mathf.Atan2(cachetouch2.y, cachetouch2.x) * Mathf.Rad2Deg;
                    if (!(angletpos2 >= 0))
                        angletpos2 = 360 + angletpos2;
                    angletpos2final = angletpos2;

                    // The change is wrapped into -180..180 so crossing the 0/360 seam doesn't spin
                    // the wheel. For example, going from 350 to 10 gives -340, which becomes +20.
                    angletpos3final = angletpos2final - angletpos1final;
                    if (!(angletpos3final <= 180.0F))
                        angletpos3final -= 360.0F;
                    if (!(angletpos3final >= -180.0F))
                        angletpos3final += 360.0F;

                    finalangle += angletpos3final * factor;
                    // The current angle becomes the reference, so each frame only adds the new
                    // sweep.
                    angletpos1final = angletpos2final;
                    finalangle = Mathf.Clamp(finalangle, -360, 360);

                }

            }
            if ((touch.phase != TouchPhase.Ended) || (touch.phase != TouchPhase.Canceled))
            {
                // A tracked finger that slides out of the area releases the wheel and starts the
                // return to centre.
                if (((touch.fingerId == fingerid) && !touchrect.Contains(touchPos)))
                {
                    fingerid = -1;
                    returning = true;
                }
                // Any touch inside the area while the wheel is free is adopted. angletpos1final is
                // not reset here.
                if (((fingerid < 0) && touchrect.Contains(touchPos)))
                {
                    returning = false;
                    fingerid = touch.fingerId;
                }
            }
            // The tracked finger ending inside the area releases the wheel.
            if (((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled)) && ((touch.fingerId == fingerid) && touchrect.Contains(touchPos)))
            {
                fingerid = -1;
                returning = true;
            }

        }
    }
    public virtual void OnGUI()
    {
        // The GUI matrix is restored after drawing so other GUI drawn later this frame is not
        // rotated.
        Matrix4x4 backup = GUI.matrix;
        GUIUtility.RotateAroundPivot(finalangle, pivotpoint);
        GUI.DrawTexture(rect, wheel);
        GUI.matrix = backup;

        // Normalised steering output: ±360 degrees maps to ±1.
        x = finalangle / 360.0F;
    }
}
