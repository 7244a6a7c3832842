using UnityEngine;

/// <summary>
/// Display strings for an object's facts; each is shown as written, so units belong in the text.
/// </summary>
public class Properties : MonoBehaviour {

	public string Radius;		//"54 Million Km"
	public string Age ;			//" 100 Years Old"
	public string SurfaceArea;	//"53 Million Meter square"
	public string Volume;		//"50 Million Meter cube"
	public string Mass;			//"3 Million Kg"
	public string Temp;			//"1200 K full of fire"
	public string ESC_Velocity;	//"20 m/s2"	
	public string Orbital_Center;
}
