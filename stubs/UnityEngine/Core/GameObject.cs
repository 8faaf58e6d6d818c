// Stand-in for UnityEngine.GameObject (Unity engine): a named object in the scene with a transform, components,
// an active flag that the hierarchy inherits, a layer and a tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfInternal = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            AddComponentUnstarted(transformType);
            EngineLoop.Add(this);
            foreach (Type t in components)
            {
                if (!typeof(Transform).IsAssignableFrom(t))
                {
                    AddComponent(t);
                }
            }
        }

        public Transform transform { get; private set; }

        /// <summary>
        /// Any int is kept here, while Unity logs an error and refuses a layer outside 0 to 31.
        /// Physics.RaycastAll in this stub shifts 1 left by the layer, and C# masks that shift
        /// count, so such a value tests a wrapped bit.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted here, and CompareTag is a plain string comparison. Unity throws
        /// when a tag that is not defined in the project's tag list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return activeSelfInternal; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfInternal && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfInternal)
            {
                return;
            }

            bool wasActive = activeInHierarchy;
            activeSelfInternal = value;
            EngineLoop.ActiveChanged(this, wasActive);
        }

        public static GameObject Find(string name)
        {
            bool path = name.Contains("/");
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.activeInHierarchy && (path ? go.HierarchyPath().EndsWith(name, StringComparison.Ordinal) : go.name == name))
                {
                    return go;
                }
            }

            return null;
        }

        internal string HierarchyPath()
        {
            return transform.parent == null ? name : transform.parent.gameObject.HierarchyPath() + "/" + name;
        }

        internal Component AddComponentUnstarted(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type) && transform != null)
            {
                if (type.IsInstanceOfType(transform))
                {
                    return transform;
                }

                var replacement = (Transform)Activator.CreateInstance(type);
                replacement.Attach(this);
                replacement.TakeOver(transform);
                components[0] = replacement;
                transform = replacement;
                return replacement;
            }

            var component = (Component)Activator.CreateInstance(type);
            component.Attach(this);
            if (component is Transform t)
            {
                transform = t;
            }

            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = AddComponentUnstarted(componentType);
            EngineLoop.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }

            found.AddRange(components.OfType<T>());
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CollectInChildren(found, includeInactive);
            }
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    T c = t.gameObject.GetComponent<T>();
                    if (c != null)
                    {
                        return c;
                    }
                }
            }

            return default;
        }
    }
}
