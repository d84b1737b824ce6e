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
 // The lean follows the steer angle and is applied a frame late.
 transform.localRotation = Quaternion.Euler(0,0,RotationValue);
RotationValue = FrontWheelCollider.steerAngle;
}
}
