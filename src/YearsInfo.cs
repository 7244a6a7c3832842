/*
 * Shows a year's name and text in shared Text fields and highlights the pressed button.
 */
using UnityEngine;
using UnityEngine.UI;

public class YearsInfo : MonoBehaviour
{

    public Text yearName;
    public Text yearInfo;
    public string YearName;
    public string YearInformation;
    public Image currentButton;
    public Image[] allButtons;

    public void Show()
    {
        yearName.text = YearName;
        yearInfo.text = YearInformation;

        // Every button and its child 0 Text are reset first so only currentButton stays
        // highlighted.
        for(int x=0; x<allButtons.Length; x++)
        {
            allButtons[x].color = Color.white;
            allButtons[x].transform.GetChild(0).GetComponent<Text>().color = Color.white;
        }
        currentButton.color = new Color(0, 255, 251, 255);
        currentButton.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 255, 251, 255);

    }
}
