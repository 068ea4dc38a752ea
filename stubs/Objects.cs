// Stand-in for the Unity engine (UnityEngine): objects, components, the transform hierarchy and the lifecycle messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal int id = ++count;
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => id;

        // una copia es otro objeto, con su propio id
        internal Object Clone()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = ++count;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = Copy(original, map);
            foreach (var c in map.Values.OfType<Component>())
                foreach (var f in Engine.Fields(c.GetType()))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var own)) f.SetValue(c, own);
            clone.name = original.name + "(Clone)";
            clone.transform.parent = parent;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SetActive(original.activeSelf);
            return clone;
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = false };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEuler = source.transform.localEuler;
            foreach (var c in source.components.Skip(1))
            {
                var k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children)
            {
                var part = Copy(child.gameObject, map);
                part.activeSelf = child.gameObject.activeSelf;
                part.transform.parent = copy.transform;
                part.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Active<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activate(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour m) Engine.Awaken(m);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // sin includeInactive solo cuentan los objetos activos, este incluido
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
                if (child.gameObject.GetComponentInChildren<T>(includeInactive) is T found) return found;
            return default;
        }

        /// <summary>
        /// This is a plain string comparison, so an undefined tag just gives false, whereas Unity
        /// reports it as an error.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var b in components.OfType<MonoBehaviour>().ToList())
                    received |= Engine.Call(b, methodName, value);
            if (!received) System.Console.Error.WriteLine($"SendMessage {methodName} has no receiver on {name}!");
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, whereas Unity throws; there is no tag
        /// list here, so any string is accepted.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it runs no OnEnable or OnDisable as it would in
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEuler;
        internal Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Only world position and rotation are kept across reparenting; localScale is left
                // as it was, whereas Unity also adjusts it to keep the world scale.
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        /// <summary>
        /// Parent and child angles are summed per axis rather than composed as rotations, and
        /// positions turn only around y, so this matches Unity only for rotation about the y axis.
        /// </summary>
        Vector3 Euler => parentTransform == null ? localEuler : parentTransform.Euler + localEuler;
        Vector3 LossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.LossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition
                : parentTransform.position + Turn(Vector3.Scale(parentTransform.LossyScale, localPosition), parentTransform.Euler.y);
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                var s = parentTransform.LossyScale;
                var p = Turn(value - parentTransform.position, -parentTransform.Euler.y);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = Euler };
            set => localEuler = value.eulerAngles - (parentTransform == null ? Vector3.zero : parentTransform.Euler);
        }

        public Vector3 right => Turn(new Vector3(1, 0, 0), Euler.y);

        public void Rotate(Vector3 eulers) => localEuler += eulers;

        // giro alrededor del eje y, el único que usan los scripts
        static Vector3 Turn(Vector3 v, float degrees)
        {
            double a = degrees * System.Math.PI / 180, c = System.Math.Round(System.Math.Cos(a), 6), s = System.Math.Round(System.Math.Sin(a), 6);
            return new Vector3((float)(v.x * c + v.z * s), v.y, (float)(v.z * c - v.x * s));
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public static class Resources
    {
        /// <summary>
        /// Only GameObjects registered with the engine and their components are found, not assets
        /// or other loaded objects as in Unity.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Engine.objects.Cast<Object>().Concat(Engine.objects.SelectMany(g => g.components)).OfType<T>().ToArray();
    }
}
