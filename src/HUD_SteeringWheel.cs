using UnityEngine;




/// <summary>
/// Drag-to-turn wheel: the wheel turns by the change in touch angle around its centre, and it
/// springs back to zero when released.
/// </summary>
public class HUD_SteeringWheel : MonoBehaviour
{
    
    // remembers the last location of the mouse/touch
    // so we can compare the current position to the
    // last position to calculate the steering wheel's angle
    private Vector3 LastMouse;

    /// <summary>
    /// Previous FixedUpdate button state, used to detect a release by edge when no OnMouseUp
    /// arrives.
    /// </summary>
    private bool bMouseWasDown = false;


    // truE if we are accelerating, false if we are not
    // (when you release the wheel, you let off the accelerator)
    private bool bAccelerateCar = false;


    // true if we are letting off the accelerator
    // and are returning the wheel to a central position
    private bool bReturningWheelToCenter = true;

    // this stores the angle of the steering wheel.
    // value is degrees [-max, max], eg [-162.0f, +162.0f]
    // where negative is CW and positive is CCW
    private float steeringWheelAngleDegs = 0.0f;

    // value is radians [-max, max]
    // where negative is CW and positive is CCW
    private float steeringWheelAngleRads = 0.0f;


    // "speed" of wheel as it returns to center (0.0f)
    // where 0.0f is the center, and value is radians
    private float WHEEL_RETURN_TO_HOME_SPEED = 4.0f;


    private float m_LastTime = 0.0f;



    // reference to the Rigidbody physics system
    public SteeringWheelPhysics m_physics;


    // use this for initialization
    void Start()
    {
        LastMouse = Input.mousePosition;
        bMouseWasDown = Input.GetMouseButtonDown(0);
        bAccelerateCar = false;
        bReturningWheelToCenter = true;
        steeringWheelAngleRads = 0;
        steeringWheelAngleDegs = 0;
        WHEEL_RETURN_TO_HOME_SPEED = 4.0f;
        m_LastTime = Time.time;
        if (m_physics == null)
        {
            Debug.Log("Error!  The HUD_SteeringWheel GUI has no Steering Physics attached!");
        }
    }


    // use this for physics
    void FixedUpdate()
    {
        // check for mouse-touch release INSIDE and OUTSIDE the object
        // Android doesn't actually detect release unless we do it manually
        bool bIsMouseDown = Input.GetMouseButton(0);
        if (!bIsMouseDown && bMouseWasDown)
        {
            Custom_OnMouseUp();
        }
        bMouseWasDown = bIsMouseDown;


        float real_time = Time.time;
        // Seconds since the last FixedUpdate; it scales the return-to-centre speed.
        float time = real_time - m_LastTime;
        m_LastTime = real_time;



        // if we are letting off the accelerator, send the wheel
        // back towards the center - and apply friction to slow it
        if (bReturningWheelToCenter)
        {
            float distToCenter = Mathf.Abs(steeringWheelAngleRads);
            // Below 0.01 rad the wheel counts as centred and the return stops.
            if (distToCenter < 0.01f)
            {
                // stop
                bReturningWheelToCenter = false;
            }
            else
            {
                if (steeringWheelAngleRads > 0)
                {
                    // CCW
                    steeringWheelAngleRads -= (WHEEL_RETURN_TO_HOME_SPEED * time);
                    // Clamped so the wheel never overshoots past centre to the other side.
                    if (steeringWheelAngleRads < 0.0f)
                    {
                        steeringWheelAngleRads = 0.0f;
                    }
                }
                else
                {
                    // CW
                    steeringWheelAngleRads += (WHEEL_RETURN_TO_HOME_SPEED * time);
                    if (steeringWheelAngleRads > 0.0f)
                    {
                        steeringWheelAngleRads = 0.0f;
                    }
                }
            }
        }


        UpdateSteeringDegrees();

        // make the steering wheel image rotate (always!)
        transform.eulerAngles = new Vector3(0, 0, steeringWheelAngleDegs);


        if (m_physics != null)
        {
            m_physics.UpdateFromGUI(steeringWheelAngleDegs, bAccelerateCar, Time.deltaTime);

        }

    }

    void OnPress()
    {

        // ignore this call if it isn't through the Mouse/Touch system
        bool bIsMouseDown = Input.GetMouseButton(0);
        if (!bIsMouseDown)
        {
            return;
        }



        Vector3 mouse = Input.mousePosition;
        float mouseX = mouse.x;
        float mouseY = mouse.y;



        bool bCollides = CursorCollidesWithWheel(mouseX, mouseY);

        if (bCollides)
        {
            bAccelerateCar = true;
            bReturningWheelToCenter = false;


            // Resetting the reference point here keeps the first drag from jumping by the angle
            // between an old touch and the new one.
            LastMouse = mouse;
        }
    }

    // part of the workaround for Android's bad Release detection via the
    // OnMouseUp call.
    void OnMouseUp()
    {
        Custom_OnMouseUp();
    }

    void Custom_OnMouseUp()
    {

        bAccelerateCar = false;
        // Releasing both lifts the accelerator and starts the spring back to centre.
        bReturningWheelToCenter = true;

    }

    void OnDrag(Vector2 delta)
    {
        Vector3 mouse = Input.mousePosition;

        if (bAccelerateCar)
        {
            // convert GUI position to screen position
            Vector3 gui_pos = transform.position;
            gui_pos = UICamera.currentCamera.WorldToScreenPoint(gui_pos);


            Vector3 dir = mouse - gui_pos;
            float distanceFromCenter = dir.magnitude;
            // Inside 30 pixels of the centre the angle swings wildly, so no turn is applied, but
            // LastMouse still updates.
            if (distanceFromCenter > 30.0f)
            {
                dir.Normalize();
                Vector3 lastDir = LastMouse - gui_pos;
                lastDir.Normalize();
				
                float a = Mathf.Atan2(dir.x, dir.y);	
                float b = Mathf.Atan2(lastDir.x, lastDir.y);
                // Change in touch angle since the last drag. Crossing straight down wraps it near
                // ±2PI, which the guard in SetSteeringRads then drops.
                float c = a - b;
				
                // The result is subtracted because a positive Atan2 change (towards +x) is
                // clockwise, and clockwise wheel angles are negative.
                SetSteeringRads(steeringWheelAngleRads - c);
								
				
            }

            LastMouse = mouse;
        }
    }


    // sets the wheel angle in degrees,
    // limiting extreme values
    void SetSteeringRads(float inRads)
    {
        // Requests larger than PI are dropped, not clamped; these come from the angle wrap-around.
        if (Mathf.Abs(inRads) > Mathf.PI)
        {
            return;
        }
        // only allow the wheel to turn so far
        // (even with two hands)
        float max_wheel_angle = Mathf.PI - (18.0f * Mathf.Deg2Rad);

        // set and clamp the value
        steeringWheelAngleRads = inRads;
        if (steeringWheelAngleRads > max_wheel_angle) { steeringWheelAngleRads = max_wheel_angle; }
        if (steeringWheelAngleRads < -max_wheel_angle) { steeringWheelAngleRads = -max_wheel_angle; }


        UpdateSteeringDegrees();


    }

    // helper which keeps steeringWheelAngleDegs
    // in sync with steeringWheelAngleRads
    void UpdateSteeringDegrees()
    {
        steeringWheelAngleDegs = steeringWheelAngleRads * Mathf.Rad2Deg;
    }



    // helper function to determine if the given 
    // mouse/touch coordinates are inside the wheel hot zone
    bool CursorCollidesWithWheel(float mouseX, float mouseY)
    {
        return true;
    }





}
