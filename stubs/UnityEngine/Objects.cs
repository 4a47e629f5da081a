// Stand-in for the Unity engine's objects (Object, GameObject, Component, Transform,
// RectTransform, Camera), written from what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool Dead => destroyed;
        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as the scripts expect.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>
        /// Destroys at once and casts to GameObject, so passing a Component throws
        /// InvalidCastException; Unity accepts any Object and destroys it after the current Update.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).Remove();
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)(Object)Host.Copy((GameObject)(Object)original, position, rotation, parent);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, active = true;

        /// <summary>For the host: a UI object gets a RectTransform.</summary>
        public GameObject(string name, bool ui)
        {
            this.name = name;
            transform = ui ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Host.roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Deactivation only clears enabledSeen, so OnEnable runs again on the next activation,
            // but no OnDisable is sent, unlike Unity.
            if (value) Host.Wake(this);
            else foreach (var c in Tree().SelectMany(g => g.components)) c.enabledSeen = false;
        }

        public T GetComponent<T>()
        {
            if (transform is T t) return t;
            foreach (var c in components) if (c is T found) return found;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent here, unlike Unity, which calls Awake at once when the
            // object is active; here they come only through Host.Wake.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);

        internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;

        /// <summary>This object and its descendants; with activeOnly, the branches that are active.</summary>
        internal IEnumerable<GameObject> Tree(bool activeOnly = false)
        {
            if (activeOnly && !active) yield break;
            yield return this;
            foreach (var t in transform.children.ToList())
                foreach (var g in t.gameObject.Tree(activeOnly)) yield return g;
        }

        internal void Remove()
        {
            foreach (var g in Tree()) g.destroyed = true;
            Host.roots.Remove(this);
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, enabledSeen;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Dead => destroyed || gameObject.destroyed;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; !(t is null); t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform is null) Host.roots.Remove(gameObject);
                else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is null) Host.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        /// <summary>Turns by Euler angles in its own space (z, then x, then y).</summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.AngleAxis(eulers.y, Vector3.up)
                * Quaternion.AngleAxis(eulers.x, new Vector3(1, 0, 0)) * Quaternion.AngleAxis(eulers.z, new Vector3(0, 0, 1));
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Camera : Component
    {
        /// <summary>The fixed screen that the stand-in draws on.</summary>
        public const float screenWidth = 1280, screenHeight = 720;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// Divides by the fixed 1280 by 720 screen and ignores the camera's viewport, unlike Unity,
        /// which uses the camera's actual pixel size.
        /// </summary>
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / screenWidth, position.y / screenHeight, position.z);
    }
}
