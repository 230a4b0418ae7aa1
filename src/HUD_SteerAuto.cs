using UnityEngine;


/// <summary>
/// This version of the SteeringWheel GUI class emulates steering a car by turning
/// a steering wheel towards the touch direction.
/// </summary>
public class HUD_SteerAuto : MonoBehaviour
{



    /// <summary>
    /// Tracks the button state from the previous FixedUpdate, so a release is caught as a
    /// down-to-up edge even when no OnMouseUp arrives.
    /// </summary>
    private bool bMouseWasDown = false;
    private float m_LastTime = 0.0f;


    private Vector3 desiredDirection=Vector3.zero;


    private bool bDrive = false;
    private float steeringWheelAngleDegs = 0.0f;
    private float steeringWheelAngleRads = 0.0f;

    private StartGame startgameScript;

    // reference to a UISprite that acts as a tutorial pointer - not neccessary
    public UISprite tutorialPointerUI;



    // reference to the Rigidbody physics system
    public SteeringWheelPhysics m_physics;


    // use this for initialization
    void Start()
    {
        NGUITools.SetActive(tutorialPointerUI.gameObject, false);

        // GetMouseButtonDown is true only on the frame of the press, so this usually starts as
        // false.
        bMouseWasDown = Input.GetMouseButtonDown(0);
        bDrive = false;
        steeringWheelAngleRads = 0;
        steeringWheelAngleDegs = 0;
        m_LastTime = Time.time;
        if (m_physics == null)
        {
            Debug.Log("Error!  The HUD_SteeringWheel GUI has no Steering Physics attached!");
        }
        // GameStarter may be absent from the scene; without it the tutorial pointer is simply
        // shown whenever the wheel is not held.
        if(GameObject.Find("GameStarter")){
           		 startgameScript = GameObject.Find("GameStarter").GetComponent<StartGame>();			
		}

    }



    void FixedUpdate()
    {
        // check for mouse-touch release INSIDE and OUTSIDE the object
        // Android doesn't actually detect release unless we do it manually
        bool bIsMouseDown = Input.GetMouseButton(0);
        // A release is seen here as held last step and not held now, which ends driving the same
        // way OnMouseUp would.
        if (!bIsMouseDown && bMouseWasDown)
        {
            Custom_OnMouseUp();
        }
        bMouseWasDown = bIsMouseDown;


        float real_time = Time.time;
        float time = real_time - m_LastTime;
        m_LastTime = real_time;

        // Cleared each step, so the wheel reads straight unless a drag inside the ring sets an
        // angle below; there is no gradual return as in HUD_SteeringWheel.
        steeringWheelAngleRads = 0.0f;


        // if we are driving, we are accelerating -  so form the direction vector and
        // send it to the Vehicle's SteeringPhysics script
        if (bDrive)
        {
            Vector3 gui_pos = transform.position;
            gui_pos = UICamera.currentCamera.WorldToScreenPoint(gui_pos);


         
            Vector3 mouse = Input.mousePosition;

         
            Vector3 dir = mouse - gui_pos;
            float distanceFromCenter = dir.magnitude;
            // Only touches between 30 and 200 pixels from the wheel centre steer. Closer touches
            // give an unstable direction and farther ones are ignored, so the angle drops to zero
            // for that step.
            if (distanceFromCenter > 30.0f && distanceFromCenter < 200.0f)
            {
          

                dir.Normalize();
                // Screen direction rotated into the ground plane: a touch straight up (0,1) gives
                // (1,0,0), and a touch to the right (1,0) gives (0,0,-1).
                desiredDirection = new Vector3(dir.y, 0, -dir.x);
                // Angle measured from straight up, negated so that a touch to the right gives
                // -PI/2, a clockwise wheel.
                float wheel_angle = -Mathf.Atan2(dir.x, dir.y);
                SetSteeringRads(wheel_angle);
				

            }
        }
		
		
		
		else{
				 // GameStarter is looked up again every step while not driving, so the pointer
				 // follows raceActive as it changes.
				 if(GameObject.Find("GameStarter")){
     		    	startgameScript = GameObject.Find("GameStarter").GetComponent<StartGame>();						 		
					
            		if (startgameScript.raceActive==true){	
					NGUITools.SetActive(tutorialPointerUI.gameObject, true);
					}else{
					NGUITools.SetActive(tutorialPointerUI.gameObject, false);						
					}					
											
				}else{
                        NGUITools.SetActive(tutorialPointerUI.gameObject, true);
				
				}
				
				
			}

			

        // we always need to update the module steering degrtees, since the wheel is
        // trying to return to 0 by itself
        UpdateSteeringDegrees();

        // make the steering wheel image rotate (always!)
        transform.eulerAngles = new Vector3(0, 0, steeringWheelAngleDegs + 45);
        // desiredDirection keeps its last value after release, so the physics gets the old
        // direction with bDrive false.
        if (m_physics != null)
        {
            m_physics.UpdateFromGUI_Vector(desiredDirection, bDrive, Time.deltaTime);

        }

    }

    void OnPress()
    {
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
            bDrive = true;
			NGUITools.SetActive(tutorialPointerUI.gameObject, false);	
        }

    }

    void OnMouseUp()
    {
        Custom_OnMouseUp();
    }

    /// <summary>
    /// Shared by OnMouseUp and the manual edge check in FixedUpdate, so both ways of releasing stop
    /// driving the same way.
    /// </summary>
    void Custom_OnMouseUp()
    {
        bDrive = false;




    }

    void OnDrag(Vector2 delta)
    {

    }



    // sets the wheel angle in degrees,
    // limiting extreme values
    void SetSteeringRads(float inRads)
    {
        // Atan2 never returns more than PI in size, so in practice this guard and the clamp below
        // never act here.
        if (Mathf.Abs(inRads) > Mathf.PI)
        {
            return;
        }
        // only allow the wheel to turn so far
        // (even with two hands)
        float max_wheel_angle = Mathf.PI;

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
