// A stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour), not the engine:
// just what src/ calls, doing the work that the scripts rely on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = Clone(original, null);
            clone.name += "(Clone)";
            clone.transform.position = original.transform.position;
            clone.transform.rotation = original.transform.rotation;
            Engine.Awaken(clone);
            return clone;
        }

        /// <summary>The clone keeps the original's local pose under the given parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject clone = Clone(original, parent);
            clone.name += "(Clone)";
            Engine.Awaken(clone);
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name);
            clone.tag = original.tag;
            clone.activeSelf = original.activeSelf;
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components)
                clone.components.Add(component.CloneFor(clone));
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, clone.transform);
            return clone;
        }

        /// <summary>Takes effect at the end of the frame, or once the given seconds have passed.</summary>
        public static void Destroy(GameObject obj, float seconds = 0)
        {
            Engine.destroys.Add((obj, Engine.time + seconds));
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject obj in Engine.objects)
                if (obj.activeInHierarchy)
                    found.AddRange(obj.GetComponents<T>());
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.Awaken(this);
        }

        /// <summary>A Transform subclass, such as RectTransform, takes the place of the plain transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform rect)
                transform = rect;
            else
                components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public List<T> GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
                if (component is T match)
                    found.Add(match);
            return found;
        }

        /// <summary>Sees active objects only.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Engine.objects)
                if (obj.name == name && obj.activeInHierarchy)
                    return obj;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awoken, started;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    /// <summary>Awake, Start, Update and OnTriggerEnter2D are found by name, private ones too.</summary>
    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
