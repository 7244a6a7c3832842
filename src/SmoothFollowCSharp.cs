/*
 * Drives the main view camera. With a target, it circles it at a damped distance, height and yaw
 * that drifts by itself and follows the horizontal axis. With none, it eases back to
 * defaultTransform facing the world origin. MoveToPlanet and MoveToDefault pick the target,
 * restore ReferencedObjects to unit scale and set the sun's lens flare.
 */
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour {

	public Transform[] Planets;
	public Transform[] ReferencedObjects;
	public Transform Light;
	public Transform target;

	public float distance = 10.0f;
	public float height = 5.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float added_rotation;	
	public Transform defaultTransform;
	/// <summary>
	/// Yaw goal that trails added_rotation; the camera's actual yaw then eases toward it again.
	/// </summary>
	float rot;
	public float dist;
	public bool GridIsOpened;
	public int CurrentIndex;
	public float RectX;
	public float TempRectX;
	public Camera SecondCamera;
	
	
	void Awake(){
		
		CurrentIndex = 2;
		
	}
	// Use this for initialization
	void Start ()	
	{
		if(target)
		{
			distance = target.localScale.x*4;
			dist = distance;			
		}
		GetComponent<Camera>().enabled = true;
	}
	
	void LateUpdate () {
		
		TempRectX = Mathf.Lerp(TempRectX,RectX,Time.deltaTime*4);
		
		// Width stays 1, so a non-zero x slides the view sideways and pushes its edge off screen.
		GetComponent<Camera>().rect = new Rect(TempRectX,0,1,1);
		Light.LookAt(target);
		if (!target)
		{
			transform.position = Vector3.Lerp(transform.position,defaultTransform.position,Time.deltaTime*2);			
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(Vector3.zero - transform.position,Vector3.up),Time.deltaTime*2);			
			return;			
		}


			
			
		// This checks the field, not GlobalValues.GridIsOpened; while it is set, a targeted camera
		// holds still.
		if (target == null || !GridIsOpened)
		{ 
			// Calculate the current rotation angles
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Only a fully held axis, exactly 1 or -1, adds 2 per frame; values while the axis
			// ramps add nothing.
			if(Input.GetAxis("Horizontal") == 1)
			{
				added_rotation += 2;
				
			}else if(Input.GetAxis("Horizontal") == -1)
			{
				added_rotation -= 2;
				
			}


			// A constant drift of 2 per second keeps the camera circling slowly.
			added_rotation += Time.deltaTime * 2;
					
			rot = Mathf.Lerp(rot,added_rotation,Time.deltaTime);
			
			distance = Mathf.Lerp(distance,dist,Time.deltaTime);

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,rot,  rotationDamping * Time.deltaTime );

			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			transform.LookAt(target);
		}
		
	}

	

	public void MoveToDefault()
	{
		target = null;
		
		for(int i = 0; i< ReferencedObjects.Length;i++)
		{	
			ReferencedObjects[i].localScale = Vector3.one;			
		}

		// Needs at least nine Planets, with a LensFlare on index 8, which is dimmed here to 0.3.
		Planets[8].GetComponent<LensFlare>().brightness = 0.3F;
	}
	
	public void MoveToPlanet(int index)
	{
		CurrentIndex = index;
		target = Planets[index];
		
		for(int i = 0; i< ReferencedObjects.Length;i++)
		{	
			ReferencedObjects[i].localScale = Vector3.one;			
		}
		if(Planets[index].GetComponent<OrbitController>())
		{
			if(Planets[index].GetComponent<ReferenceObjectController>())
			{
				Planets[index].localScale = Vector3.one;
				Planets[index].GetComponent<ReferenceObjectController>().ReferenceBig();
			}
			
			// Distance and dist are set together, so the distance jumps rather than eases; a scale
			// of 2 gives 8.
			distance = Planets[index].transform.localScale.x*4; 
			dist = distance;
		}else
		{			
			// Without an OrbitController the parent's scale counts too: a parent scale of 3 and
			// own scale of 0.5 give 6.
			distance = Planets[index].parent.transform.localScale.x*Planets[index].localScale.x*4; 
			dist = distance;
		}
		
		if(target.name == "Sun" )
		{
			target.GetComponent<LensFlare>().brightness = 0.8F;
		}else if(target.name != "Sun")
		{
			Planets[8].GetComponent<LensFlare>().brightness = 0.3F;
		}
		
	}
	
	
	
	
}
