using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-object settings read by input and reference scaling: minimum camera distance and its label.
/// </summary>
public class PlanetController : MonoBehaviour
{

	[Header("Camera Distance")]
	public float distance;
	[Space][Header("Relevant Text")]
	public GameObject relevantText;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
}
