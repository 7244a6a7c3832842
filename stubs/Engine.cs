// Stand-in for the game engine's player loop (not an engine API): the host's part calls
// Engine.Step for each frame and Engine.Reset for a clean world. What the host would show a person
// (a scene loaded, a URL opened, a quit, a log line, an ad) is printed as one line and kept here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
        }

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal object waitFor;
            internal double until;
            internal int frame;
        }

        const double FixedStep = 0.02, Margin = 1e-6;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static AsyncOperation pendingLoad;
        internal static string activeScene = "";
        static double fixedTime;
        static int frame;

        /// <summary>The latest line of each kind: "scene", "url", "quit", "log", "error", "ad".</summary>
        public static readonly Dictionary<string, string> Last = new Dictionary<string, string>();
        /// <summary>How many lines of each kind were shown.</summary>
        public static readonly Dictionary<string, int> Count = new Dictionary<string, int>();

        public static void Report(string kind, string text)
        {
            Console.WriteLine(kind + ": " + text);
            Last[kind] = text;
            Count[kind] = Count.GetValueOrDefault(kind) + 1;
        }

        /// <summary>A clean world: no objects, time zero, no input, the default screen.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            Last.Clear();
            Count.Clear();
            pendingLoad = null;
            activeScene = "";
            Time.now = fixedTime = 0;
            Time.deltaTime = 0;
            frame = 0;
            Input.touches = new Touch[0];
            Input.axes.Clear();
            Screen.width = 1280;
            Screen.height = 720;
            EventSystem.current.pointersOverGameObject.Clear();
            SceneManager.ClearSceneLoaded();
        }

        /// <summary>One frame: Start, FixedUpdate per 0.02 s, Update, due Invokes and coroutines,
        /// LateUpdate, then a scene load whose activation was allowed before the frame.</summary>
        public static void Step(float seconds)
        {
            AsyncOperation load = pendingLoad != null && pendingLoad.allowSceneActivation ? pendingLoad : null;
            frame++;
            Time.deltaTime = seconds;
            Time.now += seconds;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            for (fixedTime += seconds; fixedTime >= FixedStep - Margin; fixedTime -= FixedStep)
                Send("FixedUpdate");
            Send("Update");
            foreach (Invocation call in invokes.ToArray())
                while (invokes.Contains(call) && call.due <= Time.now + Margin)
                {
                    if (call.rate <= 0 || call.owner.destroyed)
                        invokes.Remove(call);
                    call.due += call.rate;
                    if (!call.owner.destroyed)
                        call.owner.Call(call.method);
                }
            foreach (Routine routine in routines.ToArray())
                if (!routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < frame && (routine.waitFor is AsyncOperation op ? op.isDone : routine.until <= Time.now + Margin))
                    Resume(routine);
            Send("LateUpdate");
            if (load != null && load == pendingLoad)
                LoadScene(load);
        }

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            routine.frame = frame;
            routine.waitFor = routine.body.Current;
            routine.until = Time.now + (routine.waitFor is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        /// <summary>Destroys every object of the scene before, then lets the host build the new one.</summary>
        static void LoadScene(AsyncOperation load)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    UnityEngine.Object.Destroy(go);
            pendingLoad = null;
            load.isDone = true;
            activeScene = load.sceneName;
            Report("scene", load.sceneName);
            SceneManager.RaiseSceneLoaded(new Scene { name = load.sceneName });
        }

        static MonoBehaviour[] Live() => objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.live).ToArray();

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.live && b.started)
                    b.Call(message);
        }
    }
}
