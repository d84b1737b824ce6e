/*
 * Tilt steers two front wheels: FixedUpdate clamps an accumulated tilt angle to ±15 degrees on the
 * left wheel, and Update copies it to the right.
 */
using UnityEngine;


public class steeringScript : MonoBehaviour
{
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public float steerAngleRange;
    public float turnSpeed = 1;
    
    
    public void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    public void FixedUpdate() {
    // The sum itself is unclamped, so tilt past 15 must be undone before the wheel turns back.
    steerAngleRange += (-Input.acceleration.y) * turnSpeed;
    if (steerAngleRange < 15 && steerAngleRange > -15) {
    frontLeftWheel.steerAngle = steerAngleRange;
    }
    else if (steerAngleRange >= 15) {
    	frontLeftWheel.steerAngle = 15;}
    else if (steerAngleRange <= -15) {
        frontLeftWheel.steerAngle = -15;}
    else { 
     frontLeftWheel.steerAngle = 0;}
    
       
    }
   
     public void Update()
     {
     frontRightWheel.steerAngle = frontLeftWheel.steerAngle;
	}
	}
