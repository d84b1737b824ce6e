/*
 * Spins a wheel mesh about its local x axis to follow its WheelCollider's rpm.
 */
using UnityEngine;

public class rotateWheelsOLD : MonoBehaviour
{

public WheelCollider CorrespondingCollider;
 private float rotationValue = 0;
 private Transform thisTransform;
 private int ROTATION_ANGLE = 6;
 
 public void Start () {
 	//get the wheel transform component
 	thisTransform = transform; 
 }
 
 public void Update () {
 	thisTransform.localRotation = Quaternion.Euler(rotationValue, 0, 0);
 	// At 60 rpm this adds 360 degrees per second, shown next frame.
 	rotationValue += CorrespondingCollider.rpm * ROTATION_ANGLE * Time.deltaTime;
  } 
}
