/*
 * Holds one orbit's text, icon and link and shows them. Show hides every child of Orbit by zero
 * scale, fills Panel, resizes Sun, moves Orbit's parent to OrbirLocation, zeroes Orbit's Z
 * rotation and stretches the given planet. It then stores this object's name in
 * GlobalValues.FocusedPlanetsName, which OpenUrl checks so only the last-shown entry opens its
 * link.
 */
using UnityEngine;
using UnityEngine.UI;
public class OrbitalInfo : MonoBehaviour
{
	public string OrbitalRadius;
	public string OrbitalInformation;
	public string OrbitalInformationLink;
	public Sprite PlanetIcon;
	public int SunSize;
	public GameObject Sun;
	public GameObject Panel;
	public Transform Orbit;
	public Transform OrbirLocation;
	
	// Use this for initialization
	void Start ()
	{
		GlobalValues.FocusedPlanetsName = "Mercury";
	}
	
	public void Show(Transform Planet)
	{
		
		for(int i = 0;i<Orbit.childCount;i++)
		{
			Orbit.GetChild(i).localScale = Vector3.zero;
		}
		
		Panel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = OrbitalInformation;
		Panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = OrbitalRadius;
		Panel.transform.GetChild(1).GetChild(1).GetComponent<Image>().sprite = PlanetIcon;
		Sun.transform.localScale = new Vector3(SunSize,SunSize,SunSize);
		
		Orbit.parent.transform.position = OrbirLocation.position;
		Orbit.parent.transform.rotation = OrbirLocation.rotation;
		Orbit.eulerAngles = new Vector3(Orbit.rotation.eulerAngles.x,Orbit.rotation.eulerAngles.y,0);
		Planet.localScale = new Vector3(4,100,4);
		GlobalValues.FocusedPlanetsName = this.name;
		
	}
	
	public void OpenUrl()
	{
		if(GlobalValues.FocusedPlanetsName == this.name )
		Application.OpenURL(OrbitalInformationLink);
	}
}
