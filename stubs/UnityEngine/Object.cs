// Stand-in for the Unity engine (not Unity itself): objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string name_;
        public virtual string name { get { return name_; } set { name_ = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }
        public static void Destroy(Object o, float t) { if (t <= 0) Destroy(o); else Engine.delayedDestroys.Add(new KeyValuePair<Object, float>(o, t)); }
        public static void DontDestroyOnLoad(Object o)
        {
            // Any object is marked kept, child or root, whereas Unity keeps only root objects and
            // warns when given a child.
            GameObject go = o as GameObject ?? (o as Component).gameObject;
            go.kept = true;
        }
        /// <summary>
        /// The copy gets identity rotation, and a Component passed as original fails the cast.
        /// Unity copies the original's rotation and, for a component, clones its object and returns
        /// the matching component.
        /// </summary>
        public static Object Instantiate(Object original) { return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject go = Engine.Clone((GameObject)original);
            go.transform.position = position;
            go.transform.rotation = rotation;
            return go;
        }
        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, isPrefab;
        bool active_ = true;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active_; } }
        public bool activeInHierarchy { get { return active_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            active_ = value;
            if (value && activeInHierarchy) Engine.AwakeTree(this);
        }
        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T)))
            {
                // a RectTransform takes the place of the plain transform, keeping the hierarchy
                T rt = new T();
                Transform t = rt as Transform, old = transform;
                t.gameObject = this;
                t.CopyPlacement(old);
                components[components.IndexOf(old)] = t;
                transform = t;
                return rt;
            }
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && !isPrefab && activeInHierarchy) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T && !c.destroyed) return c as T;
            return null;
        }
        public T[] GetComponents<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T && !c.destroyed) list.Add(c as T);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy && transform.parent != null) return null;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }
        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects) if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Animation animation { get { return gameObject.animation; } }
        public Collider collider { get { return gameObject.collider; } }
        /// <summary>Called on the copy after Instantiate, so that no state is shared with the original.</summary>
        internal virtual void OnCloned() { }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parent_;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// A local rotation that is never combined with the parents' rotations, whereas Unity's
        /// transform.rotation is the world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // World position is just the parents' positions added up; their rotation and scale are
            // ignored, though Unity applies both.
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }
        public Transform parent { get { return parent_; } set { SetParent(value); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent_ != null) parent_.children.Remove(this);
            parent_ = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        /// <summary>Moves along the object's own axes (Space.Self), as Translate with no Space does.</summary>
        public void Translate(Vector3 v) { localPosition += rotation * v; }
        /// <summary>
        /// The degrees are added to the stored angles, whereas Unity composes the turn about the
        /// object's own axes, which gives a different result once more than one axis is turned.
        /// </summary>
        public void Rotate(Vector3 euler) { rotation.eulerAngles += euler; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            // Only a turn about y is set, so a target above or below is not faced, as Unity's
            // LookAt would face it.
            rotation.eulerAngles = new Vector3(0, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
        internal void CopyPlacement(Transform old)
        {
            localPosition = old.localPosition; localScale = old.localScale; rotation = old.rotation;
            parent_ = old.parent_;
            if (parent_ != null) parent_.children[parent_.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (Transform c in children) c.parent_ = this;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it runs no OnEnable or OnDisable, which Unity's enabled property
        /// calls.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine { internal IEnumerator routine; internal float wait; internal bool endOfFrame; internal MonoBehaviour owner; }
    public class WaitForSeconds { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public class WaitForEndOfFrame { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, time = time, rate = -1 }); }
        public void InvokeRepeating(string method, float time, float rate) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, time = time, rate = rate }); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == method); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = this };
            if (Engine.Advance(co)) Engine.coroutines.Add(co);
            return co;
        }
        public Coroutine StartCoroutine(string method)
        {
            // a method that is no coroutine simply runs
            IEnumerator routine = Engine.FindMethod(GetType(), method).Invoke(this, null) as IEnumerator;
            return routine == null ? null : StartCoroutine(routine);
        }
        public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == (object)this); }
        internal override void OnCloned() { awoken = started = false; }
    }
}
