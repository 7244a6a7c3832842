// Stand-in for the game engine's UI, event system and scene manager (not the engine's code). The UI
// components only hold their values, as nothing is drawn; whether the pointer is over UI is set by
// the host's part; scene loads are carried out by StandIn.Engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using StandIn;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public sealed class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public sealed class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}

namespace UnityEngine.EventSystems
{
    public sealed class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>Set by the host's part: the pointers over UI, a touch by its fingerId, the mouse as -1.</summary>
        public readonly HashSet<int> pointersOverGameObject = new HashSet<int>();

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);

        public bool IsPointerOverGameObject(int pointerId) => pointersOverGameObject.Contains(pointerId);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        /// <summary>Called once a scene is loaded, so the host's part can build its objects.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void RaiseSceneLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        internal static void ClearSceneLoaded() => sceneLoaded = null;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        /// <summary>Loads at the end of the next frame.</summary>
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName) =>
            Engine.pendingLoad = new AsyncOperation { sceneName = sceneName };
    }
}
