// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the life cycle that Engine drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();

        /// <summary>
        /// Only components are searched, so asking for GameObject finds nothing here, unlike Unity,
        /// which returns the active GameObjects themselves.
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            Engine.objects.Where(g => !g.destroyed && (includeInactive || g.activeSelf))
                .SelectMany(g => g.components.OfType<T>()).ToArray();

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.scene = Engine.DontDestroyScene;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal string scene;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene = Engine.building ?? Engine.ActiveScene;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            Engine.Show(name, "active " + Engine.Format(value));
            if (value && Engine.building == null)
                Engine.AwakeAll(components);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (Engine.building != null)
                Engine.pendingAwake.Add(component);
            else if (active)
                Engine.AwakeAll(new List<Component> { component });
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;
        internal bool started;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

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
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (!(this is MonoBehaviour))
                    Engine.Show(name, GetType().Name + " enabled " + Engine.Format(value));
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Transform : Component
    {
        Vector3 place;
        Quaternion turn = Quaternion.Euler(0, 0, 0);

        public Vector3 position
        {
            get => place;
            set => Engine.Change(ref place, value, name, "position " + value);
        }

        public Quaternion rotation
        {
            get => turn;
            set
            {
                if (turn.eulerAngles == value.eulerAngles)
                    return;
                turn = value;
                Engine.Show(name, "rotation " + value.eulerAngles.z.ToString("0.##"));
            }
        }

        /// <summary>
        /// Only the z angle is used, unlike Unity, which turns the up axis by the whole rotation, x
        /// and y included.
        /// </summary>
        public Vector3 up => new Vector3(-Mathf.Sin(turn.eulerAngles.z * Mathf.Deg2Rad), Mathf.Cos(turn.eulerAngles.z * Mathf.Deg2Rad), 0);

        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(turn.eulerAngles + eulers);

        internal void Place(Vector3 value) => place = value;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Func<bool> ready = () => true;
        internal bool done;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            float scaled = Time.time, real = Time.realtimeSinceStartup;
            switch (routine.Current)
            {
                case WaitForSeconds wait:
                    ready = () => Time.time - scaled >= wait.seconds - 1e-4f;
                    break;
                case WaitForSecondsRealtime wait:
                    ready = () => Time.realtimeSinceStartup - real >= wait.seconds - 1e-4f;
                    break;
                default:
                    ready = () => true;
                    break;
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }
}
