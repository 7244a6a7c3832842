// Stand-in for the game engine's runtime services (not the engine's code): time, the device's
// input and screen, logging and the application, the camera's projection, physics with no
// colliders, yield instructions, the inspector attributes, and the assets and components that only
// hold values, as nothing is drawn.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>The device's input: what the host's part sets is what the scripts read.</summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log", message.ToString());
        public static void LogError(object message) => Engine.Report("error", message.ToString());
    }

    public static class Application
    {
        public static string identifier { get; set; } = "com.example.solarsystem";

        public static void OpenURL(string url) => Engine.Report("url", url);

        /// <summary>Reports the quit; the process goes on.</summary>
        public static void Quit() => Engine.Report("quit", "quit");

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera c && c.enabled)
                        return c;
                return null;
            }
        }

        /// <summary>Pixels from the bottom left of the screen; z is the depth along the camera's
        /// forward, negative behind it.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float focal = FocalLength();
            return new Vector3(CentreX() + p.x * focal / p.z, CentreY() + p.y * focal / p.z, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float focal = FocalLength();
            Vector3 direction = transform.rotation * new Vector3((position.x - CentreX()) / focal, (position.y - CentreY()) / focal, 1);
            return new Ray(transform.position, direction / direction.magnitude);
        }

        float FocalLength() => rect.height * Screen.height / 2 / MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float CentreX() => (rect.x + rect.width / 2) * Screen.width;
        float CentreY() => (rect.y + rect.height / 2) * Screen.height;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
    }

    /// <summary>No project code makes a collider, so the world holds none and nothing is hit.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A scene load: while allowSceneActivation is false it waits at 0.9 and is not done.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;

        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1 : 0.9f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public enum MeshTopology { Triangles, Lines }

    public sealed class Mesh : Object
    {
        int[] indices = new int[0];
        MeshTopology topology;

        public Vector3[] vertices { get; set; } = new Vector3[0];

        public int[] triangles
        {
            get => topology == MeshTopology.Triangles ? indices : new int[0];
            set => SetIndices(value, MeshTopology.Triangles, 0);
        }

        /// <summary>Every index must name one of the vertices.</summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            if (Array.Exists(indices, i => i < 0 || i >= vertices.Length))
                throw new ArgumentException("Mesh indices refer to vertices that are not there.");
            this.indices = indices;
            this.topology = topology;
        }

        public int[] GetIndices(int submesh) => indices;
        public MeshTopology GetTopology(int submesh) => topology;

        /// <summary>Nothing is drawn, so bounds and normals are not kept.</summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public sealed class Material : Object
    {
        public Material(Shader shader) => this.shader = shader;

        public Shader shader { get; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public sealed class MeshRenderer : Component
    {
        public Material material { get; set; }
    }

    public sealed class LensFlare : Behaviour
    {
        public float brightness { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
    }
}
