/*
 * Spins the object about Z and slides Forward and Reverse in opposite directions along X, in step
 * with the angle.
 */
using UnityEngine;

public class OrbitRotator : MonoBehaviour
{
	public RectTransform Forward;
	public RectTransform Reverse;
	// Use this for initialization
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		transform.Rotate(0,0,1F);
		
		
		float Position;
		if(transform.localRotation.eulerAngles.z%360 <= 180)
		{
			
			// Position sweeps back and forth: 0 degrees gives -95, 90 gives 0, 180 gives 95, 270
			// gives 0, and near 360 it is back to -95.
			Position = transform.localRotation.eulerAngles.z/180 * 190 - 95;
		}else{
			Position = 190 - (transform.localRotation.eulerAngles.z/180 * 190 - 95);
		}
		
		
		Forward.localPosition = new Vector3(Position , Forward.localPosition.y, Forward.localPosition.z);
		Reverse.localPosition = new Vector3( -Position , Reverse.localPosition.y, Reverse.localPosition.z);
		
	}
}
