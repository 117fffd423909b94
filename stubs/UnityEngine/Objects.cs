// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). Not Unity: only the members the game's scripts call,
// doing what the scripts rely on, driven by the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.destroys.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            while (go.transform.parent) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        public static Object Instantiate(Object original)
        {
            if (!(original is GameObject go)) throw new ArgumentException("The Object you want to instantiate is null.");
            var copy = go.Clone(null);
            copy.name = go.name + "(Clone)";
            copy.Wake();
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour mb && activeInHierarchy) Engine.Wake(mb);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) ActivityChanged(value);
        }

        void ActivityChanged(bool nowActive)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                if (nowActive) Engine.Wake(mb); else mb.Sleep();
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.ActivityChanged(nowActive);
        }

        internal IEnumerable<GameObject> SelfAndDescendants() =>
            new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.SelfAndDescendants()));

        internal void Wake()
        {
            if (activeInHierarchy) ActivityChanged(true);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            foreach (var c in components.Where(c => !(c is Transform)))
                copy.Attach(c.Copy());
            foreach (var child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void DestroyNow()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyNow();
            foreach (var c in components.ToList()) c.DestroyNow();
            transform.SetParent(null, true);
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();

        internal virtual void DestroyNow()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }

        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                EnabledChanged();
            }
        }

        internal virtual void EnabledChanged() { }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string methodName;
        internal int frame;
        internal double until;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public static void print(object message) => Debug.Log(message);

        internal override void EnabledChanged()
        {
            if (!awoken || !gameObject.activeInHierarchy) return;
            if (enabled && !live)
            {
                live = true;
                Engine.Send(this, "OnEnable");
            }
            else if (!enabled && live)
            {
                live = false;
                Engine.Send(this, "OnDisable");
            }
        }

        internal void Sleep()
        {
            if (live)
            {
                live = false;
                Engine.Send(this, "OnDisable");
            }
            routines.Clear();
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.live = copy.started = false;
            copy.routines = new List<Coroutine>();
            return copy;
        }

        internal override void DestroyNow()
        {
            Sleep();
            if (awoken) Engine.Send(this, "OnDestroy");
            base.DestroyNow();
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Engine.Method(GetType(), methodName);
            var routine = StartCoroutine((IEnumerator)method.Invoke(this, null));
            routine.methodName = methodName;
            return routine;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            routines.Add(c);
            Engine.Resume(this, c);
            return c;
        }

        public void StopCoroutine(string methodName) => routines.RemoveAll(c => c.methodName == methodName);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Engine.time + time, repeat = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.Euler(0, 0, 0);

        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + localPosition : localPosition;
            set => localPosition = parentTransform ? value - parentTransform.position : value;
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public void SetAsLastSibling()
        {
            var siblings = parentTransform?.children;
            if (siblings == null) return;
            siblings.Remove(this);
            siblings.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
