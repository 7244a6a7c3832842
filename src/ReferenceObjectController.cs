/*
 * Swaps a set of reference objects with their labels. ReferenceBig shows each object at unit scale
 * and hides its PlanetController.relevantText image and first two children. ReferenceSmall hides
 * the objects and shows the labels, unless newTarget shares a tag with any of them; in that case
 * it changes nothing and returns true.
 */
using UnityEngine;
using UnityEngine.UI;


public class ReferenceObjectController : MonoBehaviour
{
	public Transform [] referenceObjects;
	public bool ShouldNotDo;
	
	public void  ReferenceBig()
	{
		for(int i = 0;i< referenceObjects.Length;i++)
		{
			referenceObjects[i].localScale = Vector3.one;
		}
		
		for(int i = 0;i< referenceObjects.Length;i++)
		{
			GameObject go = referenceObjects[i].GetComponent<PlanetController>().relevantText;
			go.GetComponent<Image>().enabled = false;
			go.transform.GetChild(0).gameObject.SetActive(false);
			go.transform.GetChild(1).gameObject.SetActive(false);

		}	
		
		
	}
	
	public bool ReferenceSmall(Transform newTarget)
	{
		// Cleared first so the flag reflects only this call's check.
		ShouldNotDo = false;
		CheckEitherTargetIsInReference(newTarget);
		
		if(!ShouldNotDo)
		{
			for(int i = 0;i< referenceObjects.Length;i++)
			{
				referenceObjects[i].localScale = Vector3.zero;
			}
			
			for(int i = 0;i< referenceObjects.Length;i++)
			{
				GameObject go = referenceObjects[i].GetComponent<PlanetController>().relevantText;
			
					go.GetComponent<Image>().enabled = true;
					go.transform.GetChild(0).gameObject.SetActive(true);
					go.transform.GetChild(1).gameObject.SetActive(true);
									
			}
			return false;
		}
		
		return true;
	}
	
	void CheckEitherTargetIsInReference(Transform newTarget)
	{
		for(int i = 0;i< referenceObjects.Length;i++)
		{
			if(newTarget.tag == referenceObjects[i].tag)
			{
				Debug.Log("returning true");
				ShouldNotDo = true;
				break;
			}
		}
	}
}
