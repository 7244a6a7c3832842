/*
 * Tests the orbital information panel and the text panels for space objects, structure layers and
 * years, by building their UI from plain objects and reading back what each Show method writes. Ui
 * and OrbitalPanel fix the child order the asserts index into: Information before Radius, and
 * inside each, the components in the order given. Engine.Step runs one frame of the loop, and
 * Engine.Last keeps the latest value reported for each kind, such as "url".
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Orbital information and the information panels.</summary>
public class InfoTests : SceneTest
{
    /// <summary>A UI element whose children each hold the given component, one child a type.</summary>
    internal static GameObject Ui(string name, params System.Type[] children)
    {
        // The root gets a RectTransform. Each requested type goes on its own new child, named
        // after the type and parented with worldPositionStays false, so GetChild(i) holds the i-th
        // type given.
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        foreach (System.Type type in children)
            new GameObject(type.Name).AddComponent(type).transform.SetParent(go.transform, false);
        return go;
    }

    internal static GameObject OrbitalPanel()
    {
        // The panel starts inactive. Child 0 is Information, holding a Text. Child 1 is Radius,
        // holding a Text and then an Image. This is the layout the OrbitalInfo asserts read
        // through GetChild.
        GameObject panel = Inactive("Panel");
        Ui("Information", typeof(Text)).transform.SetParent(panel.transform, false);
        Ui("Radius", typeof(Text), typeof(Image)).transform.SetParent(panel.transform, false);
        return panel;
    }

    [Fact]
    public void ShowFillsThePanelSizesTheSunMovesTheOrbitViewAndOnlyTheFocusedPlanetOpensItsLink()
    {
        // View, Orbit and Path are nested so the asserts can check, after Show, the outer view's
        // position, the orbit's z angle and the path's scale.
        Transform view = new GameObject("OrbitView").transform;
        Transform orbit = new GameObject("Orbit").transform;
        orbit.SetParent(view, false);
        Transform path = new GameObject("Path").transform;
        path.SetParent(orbit, false);
        Transform place = new GameObject("VenusPlace").transform;
        place.position = new Vector3(5, 6, 7);
        // The place is turned 30 degrees about z, yet the orbit is expected at a z angle of 0
        // after Show, while the view is expected at the place's position.
        place.rotation = Quaternion.Euler(0, 0, 30);
        Transform planet = new GameObject("VenusBody").transform;

        // The component is added while Venus is inactive, and every field is filled before
        // SetActive, so its start-up code sees them all. The single Step lets that code run.
        GameObject go = Inactive("Venus");
        var info = go.AddComponent<OrbitalInfo>();
        info.OrbitalInformation = "Second planet";
        info.OrbitalRadius = "108 million km";
        info.OrbitalInformationLink = "https://planets.example/venus";
        info.PlanetIcon = new Sprite();
        info.SunSize = 3;
        info.Sun = new GameObject("Sun");
        info.Panel = OrbitalPanel();
        info.Orbit = orbit;
        info.OrbirLocation = place;
        go.SetActive(true);
        Engine.Step(Frame);

        // Before Show, OpenUrl reports nothing, since no "url" entry exists yet. After Show has
        // made Venus the focused planet, the same call reports the link.
        info.OpenUrl();
        Assert.False(Engine.Last.ContainsKey("url"));
        info.Show(planet);
        Assert.Equal("Second planet", info.Panel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("108 million km", info.Panel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(info.PlanetIcon, info.Panel.transform.GetChild(1).GetChild(1).GetComponent<Image>().sprite);
        // A SunSize of 3 becomes a uniform scale of (3,3,3) on the sun. The path's zero scale and
        // the planet's (4,100,4) are the exact values Show is expected to set.
        Assert.Equal(new Vector3(3, 3, 3), info.Sun.transform.localScale);
        Assert.Equal(new Vector3(0, 0, 0), path.localScale);
        Assert.Equal(place.position, view.position);
        Assert.Equal(0, orbit.eulerAngles.z, 0.01f);
        Assert.Equal(new Vector3(4, 100, 4), planet.localScale);
        Assert.Equal("Venus", GlobalValues.FocusedPlanetsName);
        info.OpenUrl();
        Assert.Equal("https://planets.example/venus", Engine.Last["url"]);
    }

    [Fact]
    public void InformationPanelsFillFromTheirFieldsAndTheChosenButtonTurnsCyan()
    {
        // The children are, in order: a Text for the name, an Image for the icon, a Text for the
        // type, and a RectTransform container. The container's own child Text, added next, takes
        // the info text.
        GameObject panel = Ui("InfoPanel", typeof(Text), typeof(Image), typeof(Text), typeof(RectTransform));
        new GameObject("Info").AddComponent<Text>().transform.SetParent(panel.transform.GetChild(3), false);
        var space = new GameObject("Comet").AddComponent<SpaceObjectInfo>();
        space.Name = "Halley";
        space.Type = "Comet";
        space.Icon = new Sprite();
        space.Info = "Seen every 76 years";
        space.InfoPanel = panel.transform;
        space.Show();
        Assert.Equal("Halley", panel.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(space.Icon, panel.transform.GetChild(1).GetComponent<Image>().sprite);
        Assert.Equal("Comet", panel.transform.GetChild(2).GetComponent<Text>().text);
        Assert.Equal("Seen every 76 years", panel.transform.GetChild(3).GetChild(0).GetComponent<Text>().text);

        Image[] buttons = { Ui("Core", typeof(Text)).AddComponent<Image>(), Ui("Crust", typeof(Text)).AddComponent<Image>() };
        // The channels are on a 0 to 255 scale, so the button colours must equal exactly this
        // value.
        var cyan = new Color(0, 255, 251, 255);
        var structure = new GameObject("Core").AddComponent<StructureInfo>();
        structure.PlanetName = new GameObject("Name").AddComponent<Text>();
        structure.PlanetStructureInfo = new GameObject("Text").AddComponent<Text>();
        structure.YearName = "Core";
        structure.YearInformation = "Iron and nickel";
        // Both panels share the same two buttons. Show marks its current button cyan and resets
        // the others to white; the chosen button's child Text is tinted too.
        structure.currentButton = buttons[0];
        structure.allButtons = buttons;
        structure.Show();
        Assert.Equal("Iron and nickel", structure.PlanetStructureInfo.text);
        Assert.Equal(cyan, buttons[0].transform.GetChild(0).GetComponent<Text>().color);

        // YearsInfo is given the very Text objects StructureInfo wrote to, so the name assert
        // reads structure.PlanetName after years.Show.
        var years = new GameObject("Crust").AddComponent<YearsInfo>();
        years.yearName = structure.PlanetName;
        years.yearInfo = structure.PlanetStructureInfo;
        years.YearName = "4.5 billion years";
        years.YearInformation = "The crust forms";
        years.currentButton = buttons[1];
        years.allButtons = buttons;
        years.Show();
        Assert.Equal("4.5 billion years", structure.PlanetName.text);
        Assert.Equal(Color.white, buttons[0].color);
        Assert.Equal(Color.white, buttons[0].transform.GetChild(0).GetComponent<Text>().color);
        Assert.Equal(cyan, buttons[1].color);
    }
}
