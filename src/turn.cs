/*
 * Steers both front wheels from the Horizontal axis, so full input gives ±10 degrees.
 */
using UnityEngine;

public class turn : MonoBehaviour {
	public WheelCollider LeftFrontWheel;
	public WheelCollider RightFrontWheel;
	public float SteerAmount; 
	
	// Update is called once per frame
	public void Update () {
		LeftFrontWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
		RightFrontWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
	}
}
