/*
 * Mirrors this object's active state onto each entry in Elements: enabling activates them all, and
 * disabling deactivates them.
 */
using UnityEngine;

public class PanelController : MonoBehaviour
{
	public GameObject[] Elements;

	void OnEnable()
	{
		for(int i =0;i<Elements.Length;i++)
		{
			Elements[i].SetActive(true);
		}
	}
	void OnDisable()
	{
		for(int i =0;i<Elements.Length;i++)
		{
			Elements[i].SetActive(false);
		}
	}
}
