using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this button over SpaceObject's screen position from camera, or at screen centre when
/// SpaceObject is that camera's SmoothFollowCSharp target (matched by name). It hides the button
/// when the object is behind the camera or GlobalValues.GridIsOpened is set.
/// </summary>
public class TestController : MonoBehaviour
{
	
	public Transform SpaceObject;
	public Camera camera;
	[Space]
	public GameObject[] AllMovingButtons;
	 
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 ScreenPos =  camera.WorldToScreenPoint(SpaceObject.position);
		
		if(camera.GetComponent<SmoothFollowCSharp>().target && SpaceObject.name == camera.GetComponent<SmoothFollowCSharp>().target.name && !GlobalValues.GridIsOpened)
		ScreenPos = new Vector3(Screen.width/2,Screen.height/2,0.1F);
		if(ScreenPos.z > 0 && !GlobalValues.GridIsOpened)
		{
			GetComponent<RectTransform>().localScale = new Vector3(0.4F,1,1);
			GetComponent<Button>().interactable = true;
			GetComponent<RectTransform>().position = new Vector3(ScreenPos.x,ScreenPos.y,0);
		}else{
			
			// Zero scale and no interaction hide the button while keeping it active, so Update
			// keeps running.
			GetComponent<RectTransform>().localScale = Vector3.zero;
			GetComponent<Button>().interactable = false;
		}
	}
	
	public void SETFALSE()
	{
		for(int i = 0;i< AllMovingButtons.Length;i++)
		{
			AllMovingButtons[i].SetActive(true);
		}
	}
}
