// Stand-in for the game engine's object model (not the engine's code): Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform and RectTransform. Messages are found by name at
// any access level and sent in the engine's order; the frame loop that sends them is StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>A destroyed or missing object reads as false and equals null.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a GameObject with its children and components.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(false);
            copy.transform.SetParent(parent, false);
            foreach (Component c in original.components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a cloned component's fields that
                // point at objects inside the original hierarchy still point at the originals;
                // Unity's Instantiate remaps such references to the matching copies.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b)
                    b.awoken = b.live = b.started = false;
                copy.components.Add(clone);
            }
            if (original.transform is RectTransform)
                copy.AddComponent<RectTransform>();
            Transform from = original.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            foreach (Transform child in from.children)
                Copy(child.gameObject, to).SetActive(child.gameObject.activeSelf);
            return copy;
        }

        /// <summary>Removes a GameObject and its children at once: their behaviours get OnDisable,
        /// and they leave tag look-ups and the frame loop.</summary>
        public static void Destroy(GameObject go)
        {
            if (!go)
                return;
            foreach (Transform child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            // Only OnDisable is sent; Unity also sends OnDestroy to each behaviour, which this
            // stub never calls.
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                b.Send(false);
            // Unity defers destruction until after the current Update loop; this stub removes the
            // object immediately, so within the same frame it already reads as null and is gone
            // from tag look-ups.
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.transform.SetParent(null, false);
            Engine.objects.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        /// <summary>Sends Awake, OnEnable or OnDisable wherever the active state has changed.</summary>
        internal void Refresh()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                b.Refresh();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Refresh();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the components that [RequireComponent] asks for first. A RectTransform
        /// takes the place of the Transform.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(need.type) == null)
                    AddComponent(need.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                Transform old = transform;
                t.localPosition = old.localPosition;
                t.localRotation = old.localRotation;
                t.localScale = old.localScale;
                t.children.AddRange(old.children);
                t.children.ForEach(child => child.parentTransform = t);
                components[0] = t;
                if (old.parent != null)
                    old.parent.children[old.parent.children.IndexOf(old)] = t;
                t.parentTransform = old.parent;
                return t;
            }
            components.Add(c);
            if (c is MonoBehaviour b)
                b.Refresh();
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                (this as MonoBehaviour)?.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        internal void Refresh()
        {
            if (destroyed || !gameObject.activeInHierarchy)
            {
                Send(false);
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Send(enabled);
        }

        /// <summary>Sends OnEnable or OnDisable when the behaviour's live state changes.</summary>
        internal void Send(bool nowLive)
        {
            if (live == nowLive)
                return;
            live = nowLive;
            Call(nowLive ? "OnEnable" : "OnDisable");
        }

        internal object Call(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                    return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return null;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });

        public bool IsInvoking(string methodName) => Engine.invokes.Exists(call => call.owner == this && call.method == methodName);

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(call => call.owner == this && call.method == methodName);

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            gameObject.Refresh();
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
        }

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        /// <summary>A missing target does nothing.</summary>
        public void LookAt(Transform target)
        {
            if (target)
                LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public sealed class RectTransform : Transform
    {
    }
}
