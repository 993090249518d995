// Stand-in for Unity's GameObject: name, tag, active state, components and a transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        // Set on the prefab handles that Resources.Load returns: Instantiate builds a copy with it.
        internal readonly Func<GameObject> prefabBuilder;

        public string tag = "Untagged";

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && prefabBuilder == null && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// Creates the object in the loaded scene; typeof(RectTransform) among the types gives it a
        /// RectTransform instead of a Transform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            SetTransform(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            EngineHost.Register(this);
            foreach (var type in components)
            {
                if (type != typeof(RectTransform))
                    AddComponent(type);
            }
        }

        internal GameObject(string name, Func<GameObject> prefabBuilder)
        {
            this.name = name;
            this.prefabBuilder = prefabBuilder;
            SetTransform(new Transform());
        }

        void SetTransform(Transform newTransform)
        {
            transform = newTransform;
            transform.gameObject = this;
            components.Add(transform);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components that the type requires first, as Unity does for RequireComponent.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            }

            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            EngineHost.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                    return found;
            }

            return default(T);
        }

        Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;

            activeSelf = value;
            EngineHost.ActivationChanged(this);
        }

        /// <summary>
        /// The first active object in the loaded scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineHost.FindActive(obj => obj.name == name);
        }
    }
}
