using UnityEngine;

/// <summary>
/// Keeps this light aimed at Target; while the grid is open it only turns when the camera follows
/// an object with the same name.
/// </summary>
public class LightController : MonoBehaviour
{
	public Transform Target;
	private SmoothFollowCSharp CameraScript;
	// Use this for initialization
	void Start ()
	{
		CameraScript = GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowCSharp>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!GlobalValues.GridIsOpened)
			{
				transform.LookAt(Target);
			}
			else
			{
				// Matching is by name, so two objects sharing a name both count as followed.
				if(CameraScript.target.name == Target.name)
				{
					transform.LookAt(Target);
				}
			}
	}
}
