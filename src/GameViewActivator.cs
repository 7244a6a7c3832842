/*
 * Activates every object in ObjectsToActivate and enables the SmoothFollowCSharp component on this
 * object when SolarSystemView runs.
 */
using UnityEngine;
public class GameViewActivator : MonoBehaviour {

public GameObject[] ObjectsToActivate;

	// Update is called once per frame
	void Update ()
    {
	}

    void SolarSystemView()
    {
       for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            ObjectsToActivate[i].SetActive(true);
        }
           GetComponent<SmoothFollowCSharp>().enabled=true;
        
    }
}
