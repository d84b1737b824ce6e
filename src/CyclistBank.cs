using UnityEngine;

//summary	
//Front Wheel Colliders				
//summary

public class CyclistBank : MonoBehaviour
{
  
//summary	
// Public vars		
//summary
 public WheelCollider FrontWheelCollider;
private float RotationValue;
  
  
//summary	
//Main cyclist update				
//summary
  public void Update () {
 // The lean sums steer angles frame by frame and is applied a frame late.
 transform.localRotation = Quaternion.Euler(0,0,RotationValue);
RotationValue += FrontWheelCollider.steerAngle;
}
}
