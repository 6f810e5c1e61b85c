// Stand-in for the Unity engine (not the engine): objects, components and the transform hierarchy,
// with only the members that src/ calls. Unity is the host; this lets the scripts run without it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; } = "";
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// The delay t is ignored: the object is removed when the current Host.Frame ends. Unity
        /// waits t seconds first.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { if (!(obj is null)) Host.destroyQueue.Add(obj); }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T copy = Instantiate(original, parent, false);
            Transform t = copy is GameObject g ? g.transform : (copy as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.SetParent(parent, worldPositionStays);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c) Serialization.CopyFields(c, pair.Value, map);
            clone.SetActive(source.activeSelf);
            return original is GameObject ? clone as T : map[original] as T;
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var clone = new GameObject(source.name, source.transform is RectTransform ? typeof(RectTransform) : null);
            clone.activeSelf = false;
            clone.tag = source.tag;
            clone.layer = source.layer;
            map[source] = clone;
            map[source.transform] = clone.transform;
            // Only the transform's local position, rotation and scale carry over. A
            // RectTransform's sizeDelta and a Behaviour's enabled flag are auto-properties, which
            // Serialization skips. So clones start with zero size and enabled, while Unity copies
            // both.
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = clone.AddComponent(c.GetType(), false);
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(clone.transform, false);
                cc.activeSelf = child.gameObject.activeSelf;
            }
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object => Host.All<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Host.All<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components != null && components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            all.Add(this);
            if (components != null)
                foreach (Type t in components)
                    if (t != null && t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activation sends only Awake, and deactivation sends nothing. Unity also sends OnEnable
        /// when activating and OnDisable when deactivating, and AddComponent likewise sends
        /// OnEnable there.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => AddComponent(type, true);
        internal Component AddComponent(Type type, bool initFields)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (initFields) Serialization.InitFields(c);
            components.Add(c);
            if (c is Behaviour b) Host.behaviours.Add(b);
            if (activeInHierarchy) Host.Wake(this);
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, list, includeInactive);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform c in t.children) Collect(c, list, includeInactive);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// There is no tag list here, so an undefined tag simply matches nothing. Unity throws for
        /// a tag that is not defined in its settings.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(co);
            Host.Step(co);
            return co;
        }
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only the constructor runs here. Unity's CreateInstance also sends Awake and OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            // Only world position and rotation are kept, and localScale is left unchanged, so the
            // world scale changes under a scaled parent. Unity also adjusts the local scale to
            // keep the world scale.
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (gameObject.activeInHierarchy) Host.Wake(gameObject);
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
        /// <summary>
        /// The rect always starts at (0, 0) here. Unity offsets it by the pivot, giving (-width/2,
        /// -height/2) with the default centred pivot.
        /// </summary>
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }

    /// Unity's serialization rules as the stand-in needs them: which fields a component keeps, how
    /// a new one starts, and how Instantiate copies them.
    internal static class Serialization
    {
        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.Name.Contains("<"))
                        yield return f;
        }

        static bool IsSerializableClass(Type t) => t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
            && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

        internal static void InitFields(object obj, int depth = 0)
        {
            if (depth > 4) return;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (f.GetValue(obj) != null) continue;
                Type t = f.FieldType;
                if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
                else if (IsSerializableClass(t))
                {
                    object v = Activator.CreateInstance(t, true);
                    InitFields(v, depth + 1);
                    f.SetValue(obj, v);
                }
            }
        }

        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map), i);
                return r;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) r.Add(Copy(e, map));
                return r;
            }
            if (v.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object r = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
                foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(r, Copy(f.GetValue(v), map));
                return r;
            }
            return v;
        }
    }
}
