// Stand-in for the Unity engine (not available here): its object model, with only the members that the
// game's scripts call, so that their code runs without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        public static implicit operator bool(Object o) => o != null && !o.Gone;

        /// <summary>Makes an empty "name(Clone)" object at the pose; the original's components are not copied.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// Takes effect at once, not at the end of the frame as in Unity. A component passed here
        /// throws on the cast, and the object's children stay listed, only no longer live.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            Host.objects.Remove(gameObject);
            Host.components.RemoveAll(component => component.gameObject == gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool Gone => gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.Get<Rigidbody>();
        public Collider collider => gameObject.Get<Collider>();
        public AudioSource audio => gameObject.Get<AudioSource>();
        public bool active { get => gameObject.active; set => gameObject.active = value; }

        /// <summary>This object's components of the type, then its children's, depth first.</summary>
        public Component[] GetComponentsInChildren(Type type) =>
            gameObject.components.Where(type.IsInstanceOfType)
                .Concat(transform.children.SelectMany(child => child.GetComponentsInChildren(type))).ToArray();

        public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<(IEnumerator routine, double due)> routines = new();

        /// <summary>Runs the routine up to its first yield now; the loop resumes it when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Host.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        public static void print(object message) => Host.log.Add(message.ToString());
    }

    public class GameObject : Object
    {
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        /// <summary>Active, not destroyed, and so are its parents: only such objects get messages.</summary>
        public bool Live => active && !destroyed && (transform.parent == null || transform.parent.gameObject.Live);

        internal T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public GUITexture guiTexture => Get<GUITexture>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.components.Add(component);
            Host.Send(component, "Awake");
            return component;
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.Live && o.name == name);

        /// <summary>
        /// A component without the method is skipped silently, where Unity by default reports an
        /// error when no component receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList())
                Host.Send(component, methodName, value);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            // Position and rotation stay as set and do not follow the parent, unlike Unity. The
            // old parent keeps this child in its list, and a null parent throws here, though Unity
            // accepts null.
            set { parentTransform = value; value.children.Add(this); }
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }
}
