// Stand-in for the Unity engine's player loop: frames of simulated time, the messages Awake,
// Start, Update and OnTriggerEnter2D, coroutines, Invoke, end-of-frame Destroy and scene loading
// through the scene table and build list that the host fills. Not part of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by exactly 1/60 s, unlike Unity, where Time.deltaTime follows
        /// the real frame time. The "wait" command relies on 60 frames per second.
        /// </summary>
        internal const float DeltaTime = 1f / 60f;
        /// <summary>The host's builders, by scene name, and the build list for SceneManager.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> BuildList = new List<string>();
        public static bool HasQuit { get; internal set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static long frame;
        internal static double time;
        internal static string pendingLoad, loadedLevel = string.Empty;
        static bool loading;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Drops the scene and every pending thing, then builds the named scene.</summary>
        public static void Reset(string scene)
        {
            HasQuit = false;
            pendingDestroy.Clear();
            keysUp.Clear();
            DG.Tweening.Tweener.running.Clear();
            pendingLoad = scene;
            EndOfFrame();
        }

        /// <summary>The key counts as released during the next frame only.</summary>
        public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

        public static void Frame()
        {
            frame++;
            time = frame / 60.0;
            StartPending();
            Physics();
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.done) continue;
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
                else if (frame >= coroutine.resumeFrame && time >= coroutine.resumeAt - 1e-6) coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var call in invokes.ToList())
            {
                if (time < call.due - 1e-6) continue;
                invokes.Remove(call);
                if (!call.owner.destroyed) Send(call.owner, call.method);
            }
            DG.Tweening.Tweener.TickAll(DeltaTime);
            EndOfFrame();
            keysUp.Clear();
        }

        /// <summary>The enabled, not destroyed behaviours of type T on the scene's active objects.</summary>
        static List<T> Live<T>() where T : Behaviour => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
            .OfType<T>().Where(b => b.enabled && !b.destroyed).ToList();

        static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        internal static void Awaken(GameObject obj)
        {
            foreach (Component component in obj.components.ToList()) Awaken(component);
            foreach (Transform child in obj.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void Awaken(Component component)
        {
            if (loading || component.awoken || !(component is MonoBehaviour) || !component.gameObject.activeInHierarchy) return;
            component.awoken = true;
            Send(component, "Awake");
        }

        /// <summary>Calls a message by name, public or private, as Unity does; absent ones are skipped.</summary>
        internal static void Send(Component target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = target.GetType(); method == null && type != null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>Two enabled boxes that begin to overlap send OnTriggerEnter2D to both objects.</summary>
        static void Physics()
        {
            // Unlike Unity, which sends trigger messages only when a Rigidbody2D and a trigger
            // collider are involved, any two enabled boxes on different objects count. A pair is
            // reported once, on the frame it starts overlapping.
            List<BoxCollider2D> colliders = Live<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)))
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void EndOfFrame()
        {
            foreach (Object obj in pendingDestroy.ToList())
                Remove(obj);
            pendingDestroy.Clear();
            if (pendingLoad == null) return;
            string scene = pendingLoad;
            pendingLoad = null;
            if (!Scenes.TryGetValue(scene, out Action build))
            {
                Debug.Log("Scene '" + scene + "' couldn't be loaded: it is not in the scene table.");
                return;
            }
            foreach (GameObject obj in objects.ToList()) Remove(obj);
            coroutines.Clear();
            invokes.Clear();
            touching.Clear();
            loadedLevel = scene;
            loading = true;
            build();
            loading = false;
            foreach (GameObject obj in objects.ToList()) Awaken(obj);
            StartPending();
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            foreach (Component c in gameObject.components) c.destroyed = true;
            gameObject.transform.destroyed = true;
            foreach (Transform child in gameObject.transform.children.ToList()) Remove(child.gameObject);
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
        }

        /// <summary>Takes a prefab out of the scene: it stays an original for Instantiate.</summary>
        public static void KeepOutOfScene(GameObject obj)
        {
            obj.inScene = false;
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children) KeepOutOfScene(child.gameObject);
        }
    }
}
