/*
 * Keeps the camera behind Target each LateUpdate. The public distance and added_rotation are goals
 * that the Lerp_ copies move toward by a fraction Time.deltaTime per frame. The camera's yaw and
 * height then ease toward those, and it is placed Lerp_distance back along the turned forward
 * axis, looking at Target.
 */
using UnityEngine;

public class PerspectiveCameraController : MonoBehaviour
{
	[Header("Space Object")]
	public Transform Target;
	public float height;
	public float distance;
	public float added_rotation;
		
	float Lerp_added_rotation;
	float Lerp_distance;	
	
	
	float rotationDamping = 2f;
	float heightDamping = 3f;
	// Use this for initialization
	void Start ()
	{
		// Starting at distance avoids gliding in from zero; Lerp_added_rotation starts at 0.
		Lerp_distance = distance;
	}
	
	void LateUpdate()
	{		
		Lerp_added_rotation = Mathf.Lerp(Lerp_added_rotation,added_rotation,Time.deltaTime);		
		Lerp_distance = Mathf.Lerp(Lerp_distance,distance,Time.deltaTime);	
		
		float wantedHeight = Target.position.y+height;
		
		float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        
        // The turn follows added_rotation alone; Target's own yaw does not affect the result.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,Lerp_added_rotation,  rotationDamping * Time.deltaTime );        
                
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        
		Quaternion rot = Quaternion.Euler(0, currentRotationAngle, 0);
				
		transform.position = Target.position;
        transform.position -= rot * Vector3.forward * Lerp_distance;
        	
        transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.LookAt(Target);
		
		
	}
}
