// Stand-in for UnityEngine.Object (Unity engine): names, instance ids, Unity's null rule (a destroyed object equals null),
// Destroy at the end of the frame, Instantiate as a deep clone, and the Find*ObjectByType look-ups over the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // No value is named: hideFlags only crosses to the native side as its integer.
    public enum HideFlags
    {
    }

    public enum FindObjectsInactive
    {
        Exclude,
        Include
    }

    public enum FindObjectsSortMode
    {
        None,
        InstanceID
    }

    public class Object
    {
        private static int s_nextInstanceId = 1;
        private readonly int _instanceId = s_nextInstanceId++;
        private string _name = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value ?? string.Empty; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return _instanceId;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.destroyed;
            bool yNull = ReferenceEquals(y, null) || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }

            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        /// <summary>
        /// The delay t is ignored and the object is queued at once, whereas Unity destroys it only
        /// after t seconds.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                EngineLoop.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (obj != null)
            {
                EngineLoop.DestroyNow(obj);
            }
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            // Only a GameObject or a Component can be cloned here. Any other Object fails this
            // cast with an InvalidCastException, whereas Unity's Instantiate copies any Object.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = SceneCloner.Clone(source, parent, instantiateInWorldSpace);
            if (original is GameObject)
            {
                return clone;
            }

            int index = Array.IndexOf(source.GetComponents<Component>(), (Component)original);
            return clone.GetComponents<Component>()[index];
        }

        public static T FindAnyObjectByType<T>() where T : Object
        {
            return FindObjectsByType<T>(FindObjectsInactive.Exclude, FindObjectsSortMode.None).FirstOrDefault();
        }

        public static T FindFirstObjectByType<T>() where T : Object
        {
            return FindObjectsByType<T>(FindObjectsInactive.Exclude, FindObjectsSortMode.InstanceID).FirstOrDefault();
        }

        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object
        {
            return FindObjectsByType<T>(FindObjectsInactive.Exclude, sortMode);
        }

        public static T[] FindObjectsByType<T>(FindObjectsInactive findObjectsInactive, FindObjectsSortMode sortMode) where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (findObjectsInactive == FindObjectsInactive.Exclude && !go.activeInHierarchy)
                {
                    continue;
                }

                if (go is T asT)
                {
                    found.Add(asT);
                }

                foreach (Component c in go.components)
                {
                    if (c is T cT && (findObjectsInactive == FindObjectsInactive.Include || !(c is Behaviour b) || b.enabled))
                    {
                        found.Add(cT);
                    }
                }
            }

            if (sortMode == FindObjectsSortMode.InstanceID)
            {
                found.Sort((a, b) => a.GetInstanceID().CompareTo(b.GetInstanceID()));
            }

            return found.ToArray();
        }
    }

    // Deep copy of a GameObject hierarchy as Unity's Instantiate makes it: objects, transforms, components and their
    // serialised field values; references into the copied hierarchy point at the copies.
    internal static class SceneCloner
    {
        public static GameObject Clone(GameObject source, Transform parent, bool worldSpace)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CopyObject(source, map, pairs);
            clone.name = source.name + "(Clone)";
            if (parent != null)
            {
                clone.transform.SetParent(parent, worldSpace);
            }

            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                for (Type t = pair.Key.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!IsSerialized(f))
                        {
                            continue;
                        }

                        object value = f.GetValue(pair.Key);
                        if (value is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped))
                        {
                            value = mapped;
                        }

                        // A value that is not an Object is assigned as it is. So a list or class
                        // instance held in a field is shared by the original and the clone,
                        // whereas Unity's Instantiate gives the clone its own copy.
                        f.SetValue(pair.Value, value);
                    }
                }
            }

            EngineLoop.Register(clone);
            return clone;
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
            {
                return false;
            }

            return f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.DeclaringType.Assembly == typeof(Object).Assembly;
        }

        private static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(source.name, source.transform.GetType());
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.activeSelfInternal = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }

                Component cc = copy.AddComponentUnstarted(c.GetType());
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }

            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = CopyObject(source.transform.GetChild(i).gameObject, map, pairs);
                child.transform.SetParentLocal(copy.transform);
            }

            return copy;
        }
    }
}
