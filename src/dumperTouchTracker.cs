/*
 * Tracks one screen touch for a vehicle's on-screen controls, using static button rectangles and
 * shared state on the player car script. Begin tests where the touch started to set forward,
 * reverse, brake or gear-toggle flags. Update turns those flags into throttle and brake values on
 * that shared state. The constructor runs Begin and then Update, and End releases whatever this
 * touch pressed.
 */
using UnityEngine;
using dumperscript = PlayerCar_Script;


[System.Serializable]
public class dumperTouchTracker 
{
    public int fingerId;
    public Touch touch;
    public bool isDirty;
    public float totalTime;
    public Touch firstTouch;
    Transform cube;
    Camera cameraC;
    public bool gearChanged;
    
    public Transform target;
    public bool moveForward;
    public bool moveBackward;
    public bool brake;
    public dumperscript player;
    public bool Accelerate;
    public bool isSteering;
    public bool steer;
    public bool m ;
    public bool cs;

    [System.Serializable]
    public enum eDirections
    {
        Right,
        Left,
        Down,
        Up,
    };

    public dumperTouchTracker(Touch firstTouch) 
    {
       m = true;
        fingerId = firstTouch.fingerId;
        this.firstTouch = firstTouch;
        Begin(firstTouch);
        Update (firstTouch);
    }

    public virtual void Begin(Touch touch) 
    {
        // Flips y so the point is measured from the top of the screen before the rectangle tests.
        Vector2 p = new Vector2(touch.position.x, Screen.height - touch.position.y);
        if(dumperscript.btnForwardRect.Contains(p)){
            dumperscript.ForwardButtonPressed = true;
            // The same button drives both directions: isParkingGear true selects forward and false
            // selects reverse.
            if(dumperscript.isParkingGear == true && dumperscript.ForwardButtonPressed == true){
                moveForward = true;
            }
            else if(dumperscript.isParkingGear == false && dumperscript.ForwardButtonPressed == true){
                moveBackward = true;
            }
        }

        if (dumperscript.btnBrakeRect.Contains(p))
        {
            dumperscript.BrakeButtonPressed = true;
            brake = true;
        }

        // The gear flips once per touch, because this is only checked when the touch begins.
        if(dumperscript.tglbtnParkingRect.Contains(p))
        {
            isSteering = true;
            if(dumperscript.isParkingGear == false){
                dumperscript.isParkingGear = true;
            }
            else{
                dumperscript.isParkingGear = false;
            }
        }
    }

    public virtual void Update (Touch touch) 
    {
        this.touch = touch;

        isDirty = true;
        
        // A gear change while the touch is held swaps the direction flags within one call. For
        // example, moveForward with gear false sets throttle to 0 and moveBackward to true, so the
        // next block sets throttle to -0.9.
        if(moveForward){
            if(dumperscript.isParkingGear == true){
                dumperscript.throttleValue = 0.9f;
            }
            else{
                dumperscript.throttleValue = 0;
                dumperscript.isParkingGear = false;
                moveForward = false;
                moveBackward = true;
            }
        }
        if(moveBackward){
            if(dumperscript.isParkingGear == false){
                dumperscript.throttleValue = -0.9f;
            }
            else{
                dumperscript.throttleValue = 0;
                dumperscript.isParkingGear = true;
                moveForward = true;
                moveBackward = false;
            }
        }
        // The brake value stays at 10 until End resets it to 0.
        if(brake == true){
           dumperscript.brakeValue = 10;
        }
    }

    public virtual void Clean ()
     {
        isDirty = false; 
    }

    public virtual void End() 
    {
       // Only inputs this tracker set are released, so flags set by another tracker's touch are
       // left alone.
       if(moveForward){
        moveForward = false;
        dumperscript.ForwardButtonPressed = false;
        dumperscript.throttleValue = 0f;
       }
       if (moveBackward) {
       	moveBackward = false;
       	dumperscript.ForwardButtonPressed = false;
		dumperscript.throttleValue = 0f;
       }
       if (brake)
       {
           brake = false;
            dumperscript.BrakeButtonPressed = false;
            dumperscript.brakeValue = 0;
       }
    }
}
