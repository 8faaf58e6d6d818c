// Stand-in for Unity's player loop (Unity engine): keeps the scene's GameObjects, sends Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable and OnDestroy, steps coroutines and destroys objects at the end of the frame.
// A host builds its scene, calls StartScene once, then Frame for every frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly HashSet<GameObject> s_prefabs = new HashSet<GameObject>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Object> s_destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<Component> s_awoken = new HashSet<Component>();
        private static readonly HashSet<Component> s_started = new HashSet<Component>();

        public static bool SceneRunning { get; private set; }

        // Clears the scene and the clock, for a new run in the same process.
        public static void Reset()
        {
            s_objects.Clear();
            s_prefabs.Clear();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            s_awoken.Clear();
            s_started.Clear();
            SceneRunning = false;
            Time.Reset();
        }

        // Takes a GameObject and its children out of the scene, as a prefab asset that is only instantiated.
        public static void MakePrefab(GameObject root)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                s_prefabs.Add(t.gameObject);
            }
        }

        public static void StartScene()
        {
            SceneRunning = true;
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        Wake(c);
                    }
                }
            }
        }

        /// <summary>
        /// Only Start, Update, coroutine steps, LateUpdate and end-of-frame destruction run here,
        /// with no FixedUpdate or physics step, unlike Unity's loop.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.isActiveAndEnabled && s_started.Add(b) && Send(b, "Start") is IEnumerator routine)
                {
                    b.StartCoroutine(routine);
                }
            }

            foreach (MonoBehaviour b in behaviours)
            {
                if (b.isActiveAndEnabled && s_started.Contains(b))
                {
                    Send(b, "Update");
                }
            }

            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.finished || c.owner == null || !c.owner.gameObject.activeInHierarchy)
                {
                    s_coroutines.Remove(c);
                }
                else if (c.lastStep < Time.frameCount && Ready(c))
                {
                    Step(c);
                }
            }

            foreach (MonoBehaviour b in behaviours)
            {
                if (b.isActiveAndEnabled && s_started.Contains(b))
                {
                    Send(b, "LateUpdate");
                }
            }

            foreach (Object o in s_destroyQueue.ToArray())
            {
                DestroyNow(o);
            }

            s_destroyQueue.Clear();
            Time.EndFrame();
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return s_objects.Where(go => !go.destroyed && !s_prefabs.Contains(go)).ToArray();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return SceneObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(s_awoken.Contains).ToList();
        }

        internal static void Add(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static void Register(GameObject root)
        {
            if (SceneRunning && root.activeInHierarchy)
            {
                foreach (Component c in root.GetComponentsInChildren<Component>())
                {
                    Wake(c);
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (SceneRunning && c.gameObject.activeInHierarchy && !s_prefabs.Contains(c.gameObject))
            {
                Wake(c);
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!SceneRunning || wasActive == go.activeInHierarchy || s_prefabs.Contains(go))
            {
                return;
            }

            foreach (Component c in go.GetComponentsInChildren<Component>(true))
            {
                // Only each component's own GameObject activeSelf is checked, so components under
                // a child that stays inactive also get Awake and OnEnable, or OnDisable, here,
                // unlike Unity, which skips objects whose parent remains inactive.
                if (!c.gameObject.activeSelf)
                {
                    continue;
                }

                if (go.activeInHierarchy)
                {
                    Wake(c);
                }
                else if (c is Behaviour b && b.enabled && s_awoken.Contains(c))
                {
                    Send(c, "OnDisable");
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (s_awoken.Contains(b) && b.gameObject.activeInHierarchy)
            {
                Send(b, b.enabled ? "OnEnable" : "OnDisable");
            }
        }

        private static void Wake(Component c)
        {
            if (s_awoken.Add(c))
            {
                Send(c, "Awake");
            }

            if (!c.destroyed && (!(c is Behaviour b) || b.enabled))
            {
                Send(c, "OnEnable");
            }
        }

        internal static void QueueDestroy(Object o)
        {
            if (!s_destroyQueue.Contains(o))
            {
                s_destroyQueue.Add(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }

            if (o is GameObject go)
            {
                for (int i = go.transform.childCount - 1; i >= 0; i--)
                {
                    DestroyNow(go.transform.GetChild(i).gameObject);
                }

                foreach (Component c in go.components.ToArray())
                {
                    DestroyComponent(c);
                }

                go.transform.SetParentLocal(null);
                s_objects.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (s_awoken.Remove(c))
            {
                if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
                {
                    Send(c, "OnDisable");
                }

                Send(c, "OnDestroy");
            }

            s_started.Remove(c);
            c.destroyed = true;
        }

        internal static void StartCoroutine(Coroutine c)
        {
            s_coroutines.Add(c);
            Step(c);
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case float resumeAt:
                    return Time.time >= resumeAt;
                case WaitUntil until:
                    return until.predicate();
                case Coroutine inner:
                    return inner.finished;
                // Any other yielded value, null included, resumes on the next frame here, unlike
                // Unity, which keeps waiting on things such as an AsyncOperation until it is done.
                default:
                    return true;
            }
        }

        // Runs a coroutine to its next yield; nested enumerators run at once, as Unity runs them.
        private static void Step(Coroutine c)
        {
            c.lastStep = Time.frameCount;
            while (c.stack.Count > 0 && !c.finished)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }

                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }

                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }

                c.waitingFor = current is WaitForSeconds wait ? Time.time + wait.seconds : current;
                return;
            }

            c.finished = true;
        }

        private static object Send(Component c, string message)
        {
            Type type = c.GetType();
            if (!s_messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }

                s_messages[(type, message)] = method;
            }

            try
            {
                return method?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }
    }
}
