/*
 * Writes this object's name, type, icon and info into InfoPanel by child order: child 0 takes the
 * name, 1 the icon, 2 the type, and child 3's first child the info.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpaceObjectInfo : MonoBehaviour {
	public string Name;
	public string Type;
	public Sprite Icon;
	public string Info;
	public Transform InfoPanel;

	public void Show()
	{
		InfoPanel.GetChild(0).GetComponent<Text>().text = Name;
		InfoPanel.GetChild(2).GetComponent<Text>().text = Type ;
		InfoPanel.GetChild(1).GetComponent<Image>().sprite = Icon ;
		InfoPanel.GetChild(3).GetChild(0).GetComponent<Text>().text = Info;
	}
}
