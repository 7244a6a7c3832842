/*
 * Shows a grid of text cells with facts about the object selected in SmoothFollowCSharp while this
 * component is enabled. On disable, it hides the grid again and restores the options panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridController : MonoBehaviour {

public Transform[] cells;
public Properties[] Object;

public Text NameText;
public GameObject OptionsPanel;

void OnEnable()
{

    GlobalValues.GridIsOpened=true;
    OptionsPanel.SetActive(false);

    for (int i = 0; i < cells.Length ; i++)
    {
       cells[i].gameObject.SetActive(true);
    }
   NameText.gameObject.SetActive(true);

    // CurrentIndex selects the Properties entry, so Object needs an entry at that index and cells
    // needs at least 18 entries for indices 10 to 17.
    int index = GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowCSharp>().CurrentIndex;

    cells[10].GetComponent<Text>().text = Object[index].Radius;
    cells[11].GetComponent<Text>().text = Object[index].Age;
    cells[12].GetComponent<Text>().text = Object[index].SurfaceArea;
    cells[13].GetComponent<Text>().text = Object[index].Volume;
    cells[14].GetComponent<Text>().text = Object[index].Mass;
    cells[15].GetComponent<Text>().text = Object[index].Temp;
    cells[16].GetComponent<Text>().text = Object[index].ESC_Velocity;
    cells[17].GetComponent<Text>().text = Object[index].Orbital_Center;

    NameText.text = Object[index].name;
    GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowCSharp>().RectX=0.6f;

}

void OnDisable()
{
    GlobalValues.GridIsOpened=false;
    //Deactivate Grid
    for (int i = 0; i < cells.Length ; i++)
    {
        cells[i].gameObject.SetActive(false);
        // With this null check, OnDisable still runs when no object tagged MainCamera exists.
        if (GameObject.FindWithTag("MainCamera")) {
            GameObject.FindWithTag ("MainCamera").GetComponent<SmoothFollowCSharp> ().RectX = 0f;
        }

    }
    
    NameText.gameObject.SetActive(false);
    OptionsPanel.SetActive(true);
}
}
