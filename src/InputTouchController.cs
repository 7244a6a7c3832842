/*
 * Turns touch gestures into moves of the CameraController on the main camera. Input is read each
 * LateUpdate and skipped while the mouse or any touch is over UI. A one-finger drag that has moved
 * more than minSwipeDistX sideways from where it began turns the camera by adding to
 * added_rotation. A two-finger pinch changes its distance, clamped between the target planet's
 * PlanetController.distance and twice that. Both take effect only while currentPhase is
 * "StaticLooking".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InputTouchController : MonoBehaviour
{
	public float minSwipeDistY;
	public float minSwipeDistX;
	
	private Vector2 startPos;
	/// <summary>
	/// Spacing of the two fingers at touch-down. Each zoom step divides the current spacing by it,
	/// so a step is about 1/20 when the fingers have barely moved.
	/// </summary>
	float starting_length;
	float lastFrame_length;
	float lastTime;
	Vector2 lastpos;
    public ButtonController BC;
	[Space]
	public GameObject Grid;

	void LateUpdate ()
	{
		// The mouse or touches that land on UI are ignored here, so buttons and panels do not also
		// move the camera. A touch is looked up by its fingerId.
		if(!EventSystem.current.IsPointerOverGameObject() && !Input.touches.Any(t => EventSystem.current.IsPointerOverGameObject(t.fingerId)))
		{
			#region PanSwipe
			if (Input.touchCount == 1)
			{
				Touch touch = Input.touches[0];
				
				switch (touch.phase)
				{
				case TouchPhase.Began:
					startPos = touch.position;
					break;
					
				case TouchPhase.Moved:
					
					// Only the X offset from startPos counts, so a vertical drag never turns the
					// camera. Once past the threshold, each frame adds its own deltaPosition.x/8,
					// so a 16 pixel move adds 2.
					float HswipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
					if (HswipeDist > minSwipeDistX)
					{
						if(Camera.main.GetComponent<CameraController>().currentPhase =="StaticLooking")					
							Camera.main.GetComponent<CameraController>().added_rotation += touch.deltaPosition.x /8F;
					}
					
					break;
				case TouchPhase.Ended:
					
					lastTime = Time.time;
					lastpos = touch.position;
					
					break;
				}
				
				
			}
			
			
			if (Input.touchCount == 2 ) 
			{
				if(Input.touches[1].phase == TouchPhase.Began ||Input.touches[0].phase == TouchPhase.Began)
				{
					starting_length = Vector2.Distance(Input.touches[0].position,Input.touches[1].position);
					lastFrame_length = starting_length;
				}
				else if(Input.touches[1].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Moved)
				{
					// Fingers moving apart bring the camera closer: with starting_length 200 and
					// spacing now 300, distance drops by 300/200/20 = 0.075. Unchanged spacing
					// changes nothing.
					if(lastFrame_length - Vector2.Distance(Input.touches[0].position,Input.touches[1].position)<0 )
					{
						if(Camera.main.GetComponent<CameraController>().currentPhase =="StaticLooking")
						Camera.main.GetComponent<CameraController>().distance -= Vector2.Distance(Input.touches[0].position,Input.touches[1].position)/starting_length/20;
						
					}else
						if(lastFrame_length - Vector2.Distance(Input.touches[0].position,Input.touches[1].position)>0 )
						{
							if(Camera.main.GetComponent<CameraController>().currentPhase =="StaticLooking")
							Camera.main.GetComponent<CameraController>().distance += Vector2.Distance(Input.touches[0].position,Input.touches[1].position)/starting_length/20;
							
						}
					if(Camera.main.GetComponent<CameraController>().currentPhase =="StaticLooking")
					Camera.main.GetComponent<CameraController>().distance= Mathf.Clamp(Camera.main.GetComponent<CameraController>().distance,Camera.main.GetComponent<CameraController>().Target.GetComponent<PlanetController>().distance,Camera.main.GetComponent<CameraController>().Target.GetComponent<PlanetController>().distance*2);
					lastFrame_length = Vector2.Distance(Input.touches[0].position,Input.touches[1].position);
				}
			}
			
			#endregion
		}
	}
}
