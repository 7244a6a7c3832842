/*
 * Moves the object round a circle in its local XZ plane, with the radius taken from its starting
 * position. Every 0.1 seconds it is placed at Angle, which then grows by
 * currentAngleChangeInSeconds degrees.
 */
using UnityEngine;

public class OrbitController : MonoBehaviour
{
	[Header("The Angle The Object Make In One day")]		
	public float AngleChangeInSecond;	
	public float currentAngleChangeInSeconds;	
	float Radius;
	float Angle;
	
	// Use this for initialization
	void Start ()
	{
		currentAngleChangeInSeconds = AngleChangeInSecond;		
		InvokeRepeating("NextPosition",0.1F,0.1F);		
		Radius = transform.localPosition.magnitude;		
	}
	
	// Update is called once per frame
	void Update ()
	{				
	}
	
	void NextPosition()
	{		
		transform.localPosition = new Vector3(Radius * Mathf.Cos(Mathf.Deg2Rad * Angle),0,Radius * Mathf.Sin(Mathf.Deg2Rad * Angle));
		Angle += currentAngleChangeInSeconds ;
	}
	
	public void ChangeYear(float newAngleChange)
	{
		currentAngleChangeInSeconds = AngleChangeInSecond;
		// Starts from the base value so repeated calls don't compound: base 2 and newAngleChange 4
		// give 0.6*2/4 = 0.3.
		currentAngleChangeInSeconds = 0.6F*(currentAngleChangeInSeconds/newAngleChange);
	}
}
