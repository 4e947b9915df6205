// A stand-in for the Unity engine: scene objects, their components and behaviours.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a prefab, with its components' field values, into the scene at position.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            foreach (var component in original.components.Where(c => !(c is Transform)))
                copy.components.Add(component.CloneTo(copy));
            copy.transform.position = position;
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.Defer(() => Engine.objects.Remove(obj));

        public static T[] FindObjectsByType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        public static T FindAnyObjectByType<T>() where T : Component => FindObjectsByType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object joins the active scene.</summary>
        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Engine.objects.Add(this);
        }

        /// <summary>A prefab asset: kept out of the scene, copied into it by Instantiate.</summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name, false);

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>An active object of that name in the scene, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal Component CloneTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Rotate(float x, float y, float z) =>
            eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);

        public void Translate(float x, float y, float z) =>
            position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    /// <summary>The engine calls its Start before its first Update, then Update every frame.</summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }
}
