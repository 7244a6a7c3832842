/*
 * Shows this component's stored name and information in two text fields, whitens every button and
 * label in the group, then highlights the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class StructureInfo : MonoBehaviour {
    public Text PlanetName;
    public Text PlanetStructureInfo;
    // full name
    public string YearName;
    public string YearInformation;
    // for the button
    public Image currentButton;
    // for reset
    public Image[] allButtons;
    public void Show () {
        PlanetName.text = YearName;
        PlanetStructureInfo.text = YearInformation;
        // reset button
        for(int i = 0; i < allButtons.Length; i ++) {
            allButtons[i].color = Color.white;
            allButtons[i].transform.GetChild(0).GetComponent<Text>().color = Color.white;
        }
        // set button to cyan
        currentButton.color = new Color(0f,255f,251f,255f);
        currentButton.transform.GetChild(0).GetComponent<Text>().color = new Color(0f,255f,251f,255f);
    }
}
