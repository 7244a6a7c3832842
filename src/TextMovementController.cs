/*
 * Keeps a UI label button pinned over its scene object on screen, hides it when the object is
 * blocked, behind the camera or too close, and opens an info panel for it.
 * GlobalValues.PanelIsOpenedInPerspectiveView is shared by every label, so a panel opens only
 * while none is open. Labels that did not open it shrink to zero scale and hide their orbit, and
 * SetOn in HidePanel restores them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextMovementController : MonoBehaviour
{
    public GameObject Panel;
    Transform SpaceObject;
    [HideInInspector]
    public bool DrawThePanel = false;

    void Start()
    {
        // Picks, among objects tagged with this GameObject's name, the last one with no parent; at
        // least one must exist, since Update reads its position every frame.
        GameObject[] gos = GameObject.FindGameObjectsWithTag(name);
        for (int x = 0; x < gos.Length; x++)
        {
            if (gos[x].transform.parent == null)
            {
                SpaceObject = gos[x].transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 NewCoordinates = Camera.main.WorldToScreenPoint(SpaceObject.position);
        // Z is dropped so the label sits on the screen plane; NewCoordinates.z is still checked
        // below for objects behind the camera.
        GetComponent<RectTransform>().position = new Vector3(NewCoordinates.x, NewCoordinates.y, 0);
        //if the planet is behind other objects
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(transform.position);
        // Hides the label when a ray from its screen point hits a collider within 10 units, when z
        // is negative, or when the camera is within 20 units of the object (at distance 15 it is
        // hidden).
        if (Physics.Raycast(ray, out hit, 10) || (NewCoordinates.z < 0) || (Vector3.Distance(Camera.main.transform.position, SpaceObject.position) < 20))
        {
            Hide();
        }
        else
        {
            Show();
        }

        // Another label owns the open panel, so this one collapses; the owner instead keeps the
        // panel following its label.
        if(GlobalValues.PanelIsOpenedInPerspectiveView  == true && DrawThePanel == false)
        {
            SetOff();
        }
        else if (Panel != null && DrawThePanel == true)
        {
            Panel.transform.position = transform.position;
        }
    }
    void Hide()
    {
        gameObject.GetComponent<Button>().enabled = false;
        // Child 0 must hold a Text and child 1 an Image; Show relies on the same layout.
        transform.GetChild(0).GetComponent<Text>().enabled = false;
        transform.GetChild(1).GetComponent<Image>().enabled = false;
    }

    void Show()
    {
        gameObject.GetComponent<Button>().enabled = true;
        transform.GetChild(0).GetComponent<Text>().enabled = true;
        transform.GetChild(1).GetComponent<Image>().enabled = true;
    }

    public void DrawPanel()
    {
        if (GlobalValues.PanelIsOpenedInPerspectiveView == false)
        {
            Panel.SetActive(true);
            DrawThePanel = true;
            GlobalValues.PanelIsOpenedInPerspectiveView = true;
            // Panel text comes from the OrbitalInfo component on this same object.
            Panel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = GetComponent<OrbitalInfo>().OrbitalInformation;
            Panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = GetComponent<OrbitalInfo>().OrbitalRadius;
        }
        else if(DrawThePanel == false)
        {
            SetOff();
        }
    }

    public void HidePanel()
    {
        Debug.Log(name);
        // Only the owner closes the panel and clears the shared flag; any other label is restored
        // instead.
        if (GlobalValues.PanelIsOpenedInPerspectiveView == true && DrawThePanel == true)
        {
            Panel.SetActive(false);
            GlobalValues.PanelIsOpenedInPerspectiveView = false;
            DrawThePanel = false;
        }
        else
        {
            SetOn();
        }
    }
    public void OpenInfoLink()
    {
        Debug.Log(name);
        // The link opens only while this label owns the open panel.
        if (GlobalValues.PanelIsOpenedInPerspectiveView == true && DrawThePanel == true)
        {
            Application.OpenURL(GetComponent<OrbitalInfo>().OrbitalInformationLink);
        }
    }
    void SetOff()
    {
        transform.localScale = Vector3.zero;
        SpaceObject.GetComponent<OrbitGenerator>().Orbit.SetActive(false);
    }
    void SetOn()
    {
        transform.localScale = new Vector3(0.4f, 1f, 1f);
        SpaceObject.GetComponent<OrbitGenerator>().Orbit.SetActive(true);
    }
}
