// Stand-in for the Unity engine (UnityEngine): not Unity, only the members that src/ uses. Objects,
// components, messages, coroutines, scene loads and the frame loop work for real; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Removal happens at once here, whereas Unity destroys the object after the current Update
        /// loop, at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.Remove();
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                Engine.behaviours.Remove(c as MonoBehaviour);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).keep = true;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return Engine.objects.Where(go => includeInactive || go.activeInHierarchy)
                .SelectMany(go => go.components.Cast<Object>().Prepend(go)).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, keep, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Neither OnEnable nor OnDisable is called here, whereas Unity calls them when an
            // object is switched on or off.
            active = value;
            if (value)
            {
                Engine.WakeAll();
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
                Engine.WakeAll();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Finds active objects only, as Unity does.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>Calls the named method, with no argument or one, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script can receive is silently dropped here, whereas Unity's
            // SendMessage by default logs an error when no script has the method.
            foreach (var mb in GetComponents<MonoBehaviour>())
            {
                Engine.Call(mb, methodName, value);
            }
        }

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            Engine.behaviours.RemoveAll(mb => mb.gameObject == this);
            foreach (var child in transform.children.ToList())
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (c.Step())
            {
                Engine.coroutines.Add(c);
            }
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;

        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            wakeAt = Engine.clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            frame = Engine.frameCount;
            return true;
        }
    }

    /// <summary>Waits scaled game time, so it halts while Time.timeScale is 0.</summary>
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        /// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        // A plain model: a child's world position and angles add to its parent's.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : Quaternion.Euler(parentTransform.eulerAngles + localEulerAngles); }
            set { localRotation = parentTransform == null ? value : Quaternion.Euler(value.eulerAngles - parentTransform.eulerAngles); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float x, float y, float z)
        {
            localEulerAngles = localEulerAngles + new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            // relativeTo is ignored, so every rotation adds to the local angles, whereas Unity
            // turns about world axes for Space.World.
            Rotate(eulers.x, eulers.y, eulers.z);
        }
    }

    public enum Space { World, Self }

    /// <summary>
    /// The host's side of the engine, which Unity keeps to itself: the objects of the loaded scenes,
    /// the scenes registered by index and name, the frame loop and the scene loads.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int activeScene;
        internal static int? pendingScene;
        internal static bool loading;
        // Scaled game time, summed in double so that sixty frames of 1/60 s make a second.
        internal static double clock;
        internal static int frameCount;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Empties the engine and its stand-ins: no scene, no objects, no preferences.</summary>
        public static void Reset()
        {
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            coroutines = new List<Coroutine>();
            scenes = new Dictionary<int, (string, Action)>();
            activeScene = 0;
            pendingScene = null;
            frameCount = 0;
            clock = 0;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.timeSinceLevelLoad = Time.unscaledTime = 0;
            Input.Clear();
            PlayerPrefs.values.Clear();
            AudioListener.pause = false;
            ConsoliAds.instance = null;
        }

        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = (name, build);
        }

        /// <summary>Runs one frame: Start where due, Update, the coroutines, then a pending scene load and its Start.</summary>
        public static void Frame(float seconds = 1f / 60)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += seconds * Time.timeScale;
            Time.time = (float)clock;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.unscaledTime += seconds;
            StartAll();
            // Only Update is called here; Unity also calls FixedUpdate and LateUpdate, which this
            // loop never calls.
            foreach (var mb in Live().Where(mb => mb.started))
            {
                Call(mb, "Update");
            }
            foreach (var c in coroutines.ToList())
            {
                if (!coroutines.Contains(c))
                {
                    continue;
                }
                if (c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                // The tolerance keeps sums of 1/60 s from falling a hair short of a wait.
                else if (frameCount > c.frame && clock + 1e-9 >= c.wakeAt && !c.Step())
                {
                    coroutines.Remove(c);
                }
            }
            if (pendingScene != null)
            {
                Load(pendingScene.Value);
            }
        }

        static void StartAll()
        {
            foreach (var mb in Live().Where(mb => !mb.started))
            {
                mb.started = true;
                Call(mb, "Start");
            }
        }

        static List<MonoBehaviour> Live()
        {
            return behaviours.Where(mb => mb.awoken && mb.isActiveAndEnabled).ToList();
        }

        /// <summary>Awake for every script whose object is active, unless a scene is being built.</summary>
        internal static void WakeAll()
        {
            if (loading)
            {
                return;
            }
            foreach (var mb in behaviours.Where(mb => !mb.awoken && mb.gameObject.activeInHierarchy).ToList())
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
        }

        static void Load(int index)
        {
            pendingScene = null;
            foreach (var go in objects.ToList())
            {
                Transform root = go.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                if (!root.gameObject.keep)
                {
                    go.Remove();
                }
            }
            activeScene = index;
            Time.timeSinceLevelLoad = 0;
            loading = true;
            scenes[index].build();
            loading = false;
            WakeAll();
            // Unity handles no input between a load and its scripts' Start, so they start here.
            StartAll();
        }

        internal static void Call(MonoBehaviour mb, string name, object value = null)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            if (method != null && !mb.gameObject.destroyed)
            {
                try
                {
                    method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
