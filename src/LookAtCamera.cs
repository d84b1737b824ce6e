using UnityEngine;

public class LookAtCamera : MonoBehaviour
{

public GameObject cameraToLookAt;     // Declare a variable to store the camera.

public void Start(){
 	cameraToLookAt = GameObject.Find("Main Camera");
 	
 }

public void Update()
{
    if(null == cameraToLookAt) // If the camera doesn't exist, we have a problem.
        cameraToLookAt = GameObject.Find("Main Camera");
   
   	Vector3 v = cameraToLookAt.transform.position - transform.position;
  		// Drops the height difference from the target, so the sprite only turns about its vertical
  		// axis.
  		v.x = v.z = 0f;
  		transform.LookAt( cameraToLookAt.transform.position - v );
  		
}
}
