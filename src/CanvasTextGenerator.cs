/*
 * Spawns a label prefab under Canvas when this object is enabled and names it after this
 * GameObject. Each frame it keeps the label on this object's screen position and grows its fill by
 * 0.01, so the fill is full after 100 frames. Disabling destroys the label, so enabling again
 * starts a fresh one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasTextGenerator : MonoBehaviour {

public Color appliedColor;
public GameObject CanvasTextandLine;
public Transform Canvas;

GameObject line;

    void OnEnable()
    {
        line = Instantiate(CanvasTextandLine);
        line.transform.SetParent(Canvas, false);
        line.GetComponent<RectTransform>().position =
        Camera.main.WorldToScreenPoint(transform.position);

        line.transform.GetChild(0).GetComponent<Text>().text = name;

        line.GetComponent<Image>().fillAmount = 0;
        line.GetComponent<Image>().color = appliedColor;

    }

    void Update()
    {
        //Set Position
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        line.transform.position=
        new Vector3(pos.x, pos.y, 0);

        line.GetComponent<Image>().fillAmount+=0.01f;

    }

    void OnDisable()
    {
        Destroy(line);
    }

}
