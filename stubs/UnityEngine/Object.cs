// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph.
// Unity itself is a whole engine and is not rebuilt here; nothing is drawn. This file holds
// what the game's scripts call: GameObject, Component, Behaviour, MonoBehaviour, Transform,
// RectTransform, Instantiate (a deep copy whose inner references point into the copy),
// Destroy, DontDestroyOnLoad and FindObjectOfType. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;
        internal bool destroyed;

        public static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = !IsAlive(a), bn = !IsAlive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return IsAlive(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && !IsAlive(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsAlive(obj)) return;
            // Here a zero or negative delay destroys at once, so the object compares equal to null
            // right after the call. Unity defers destruction until after the current Update loop.
            if (t > 0f) { Engine.Schedule(t, () => Destroy(obj)); return; }
            var go = obj as GameObject;
            if (go != null) { go.DestroyNow(); return; }
            var c = obj as Component;
            // Destroying a Transform falls through to the last line, which marks only the
            // Transform as destroyed and leaves its GameObject alive. Unity refuses to destroy a
            // Transform and logs an error instead.
            if (c != null && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; return; }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go == null) return;
            // Here the root of the hierarchy is marked even when the target is a child, so the
            // whole tree survives loads. Unity only honours this for root objects and warns
            // otherwise.
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (c is T) return (T)(object)c;
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object { return Clone(original, null, null, null, false); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Clone(original, position, rotation, null, false); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return Clone(original, position, rotation, parent, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Clone(original, null, null, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object { return Clone(original, null, null, parent, instantiateInWorldSpace); }

        static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent, bool worldStays) where T : Object
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                var src = pair.Key as Component;
                if (src != null) CopyFields(src, (Component)pair.Value, map);
            }
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Engine.AwakeTree(copy);
            if (original is GameObject) return (T)(object)copy;
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static readonly BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.Name == "gameObject" || f.Name.StartsWith("engine", StringComparison.Ordinal)) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!engineType && typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            var o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            var arr = v as Array;
            if (arr != null)
            {
                var na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
                return na;
            }
            var list = v as IList;
            if (list != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in list) nl.Add(CopyValue(e, map));
                return nl;
            }
            var cl = v as IStubCloneable;
            if (cl != null) return cl.CloneStub();
            return v;
        }
    }

    internal interface IStubCloneable { object CloneStub(); }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isAsset;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            // Every GameObject gets a RectTransform here, so casts such as Graphic.rectTransform
            // always succeed. Unity gives a plain Transform unless a UI component or an explicit
            // RectTransform needs one.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelf || destroyed) return false;
                var p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// This only sets the flag. Unity also runs OnEnable or OnDisable on the components when
        /// the active state changes.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            components.Add(c);
            Engine.AwakeComponent(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T) return (T)(object)c;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            var mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool inactive, List<T> list)
        {
            if (!inactive && !go.activeInHierarchy) return;
            foreach (var c in go.components) if (c is T) list.Add((T)(object)c);
            foreach (var child in go.transform.children) Collect(child.gameObject, inactive, list);
        }

        public void SendMessage(string methodName, object value = null) { Engine.CallByName(this, methodName, value); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject Find(string name)
        {
            // Only an exact name is matched here, so a name containing '/' finds nothing. Unity
            // treats such a name as a path through the hierarchy.
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyNow();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            Engine.Unregister(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool engineAwoken, engineStarted;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && IsAlive(this) && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { Engine.Schedule(time, () => { if (IsAlive(this)) Engine.CallOn(this, methodName, null); }); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform engineParent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return engineParent; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.engineParent != null) t = t.engineParent; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public Vector3 position
        {
            // World position is the sum of the parent chain's local positions, ignoring parent
            // rotation and scale. Unity applies both.
            get { return engineParent == null ? localPosition : engineParent.position + localPosition; }
            set { localPosition = engineParent == null ? value : value - engineParent.position; }
        }
        /// <summary>
        /// The rotation is the local one, not composed with any parent rotation as in Unity.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            if (engineParent != null) engineParent.children.Remove(this);
            engineParent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public int GetSiblingIndex() { return engineParent == null ? 0 : engineParent.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (engineParent == null) return;
            engineParent.children.Remove(this);
            engineParent.children.Insert(Math.Max(0, Math.Min(index, engineParent.children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin = Vector2.zero;
        public Vector2 anchorMax = Vector2.one;
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        /// <summary>
        /// The rect is always built from sizeDelta and the pivot, ignoring the anchors and the
        /// parent size. For example, sizeDelta (100, 100) with pivot (0.5, 0.5) gives x = -50, y =
        /// -50. In Unity, stretched anchors add the parent size.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
    }
}
