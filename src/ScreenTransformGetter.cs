/*
 * Each frame pins this UI element to Point's screen position from the main camera. When Point is
 * not in front (screen z not above 0), its first child's Text is hidden and the element stays put.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenTransformGetter : MonoBehaviour {
	
	public Transform Point;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 screenTransform = Camera.main.WorldToScreenPoint(Point.position);
		
		if(screenTransform.z > 0)
		{
			transform.GetChild(0).GetComponent<Text>().enabled = true;
			GetComponent<RectTransform>().position = new Vector3(screenTransform.x,screenTransform.y,0);
		}else
		{
			if(transform.GetChild(0).GetComponent<Text>() != null)
			transform.GetChild(0).GetComponent<Text>().enabled = false;
			
		}
		
	}
}
