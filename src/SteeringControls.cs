/*
 * Each physics step turns the object about its vertical axis by device tilt, building up a yaw
 * angle and easing toward it.
 */
using UnityEngine;

public class SteeringControls : MonoBehaviour
{
 
private bool usingAccelerometerControls;
private float force = 1;
 private GameObject cyc;
 
public float turnSpeed = 3.0f;
public float sensitivity = 0.9f;
public float forwardForce = 10;
 
private Vector3 euler = Vector3.zero;
 
 public void Start () {}
 
 public void FixedUpdate () {
	euler.y += (-Input.acceleration.y) * turnSpeed;
 	 
 	euler.x = 0;
 	euler.z = 0;
 	 
 	Quaternion q = Quaternion.Euler(euler);	
 	// A sensitivity of 0.9 moves 90% of the way each step.
 	transform.rotation = Quaternion.Lerp(transform.rotation,q,sensitivity);
  } 
}
