// Stand-in for the Unity player itself: the loaded scene, the frame loop (Awake, Start, Update,
// coroutines, Invoke), scene loading and the host's input (the back key and taps). The example
// program and the tests drive it; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each Frame runs in order: the replies queued by Later; Awake, Start and Update over the
    /// scripts that existed when the frame began; one step of each coroutine not started in this
    /// frame; the Invokes that are due; game time advancing by FrameStep times Time.timeScale; and
    /// last, the scene loads queued by LoadSceneAsync.
    /// </summary>
    public static class Host
    {
        /// <summary>Game time of one frame, in seconds.</summary>
        public const float FrameStep = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<(string scene, AsyncOperation op)> pendingLoads = new List<(string, AsyncOperation)>();
        static readonly List<Action> later = new List<Action>();
        static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();

        public static int FrameCount { get; private set; }
        public static float GameTime { get; private set; }
        public static string LoadedScene { get; private set; }
        public static bool QuitRequested { get; set; }
        internal static bool backPressed, backThisFrame;
        internal static GameObject tapped, tappedThisFrame;

        /// <summary>The objects of the loaded scene (and those kept across loads).</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Called when a scene has been built, before its first frame.</summary>
        public static Action SceneLoaded;

        /// <summary>Forgets every scene, object, prefab and saved state held in memory.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); scenes.Clear(); sceneNames.Clear();
            prefabs.Clear(); pendingLoads.Clear(); later.Clear();
            FrameCount = 0; GameTime = 0; LoadedScene = null; QuitRequested = false;
            backPressed = backThisFrame = false; tapped = tappedThisFrame = null;
            Time.timeScale = 1f;
            Random.Reseed();
            PlayerPrefs.Reload();
            PhotonNetwork.ResetStandIn();
            GoogleMobileAds.Api.RewardBasedVideoAd.ResetStandIn();
            Purchasing.UnityPurchasing.ResetStandIn();
            SocialPlatforms.LocalUser.signedIn = false;
        }

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            scenes[name] = build;
            sceneNames[buildIndex] = name;
        }

        /// <summary>Takes a built object out of the scene and keeps it as the prefab of its name.</summary>
        public static void RegisterPrefab(GameObject prefab)
        {
            MakePrefab(prefab);
            prefabs[prefab.name] = prefab;
        }

        internal static void MakePrefab(GameObject g)
        {
            g.prefab = true;
            objects.Remove(g);
            foreach (Transform c in g.transform.children) MakePrefab(c.gameObject);
        }

        internal static void Remove(GameObject g)
        {
            objects.Remove(g);
            g.destroyed = true;
            foreach (Transform c in g.transform.children) Remove(c.gameObject);
        }

        internal static string SceneName(int index) => sceneNames[index];

        /// <summary>Ends the loaded scene (but what DontDestroyOnLoad keeps) and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToList())
                if (!Kept(g)) { objects.Remove(g); g.destroyed = true; }
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
            invokes.RemoveAll(i => i.owner.gameObject.destroyed);
            LoadedScene = name;
            scenes[name]();
            SceneLoaded?.Invoke();
        }

        static bool Kept(GameObject g) => g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            pendingLoads.Add((name, op));
            return op;
        }

        /// <summary>The components of an object, for the host's screen.</summary>
        public static IReadOnlyList<Component> ComponentsOf(GameObject g) => g.components;

        /// <summary>Runs the action at the start of the next frame (the stand-ins' replies).</summary>
        internal static void Later(Action action) => later.Add(action);

        public static void Back() => backPressed = true;

        /// <summary>The finger touches the named object in the next frame.</summary>
        public static void Tap(GameObject target) => tapped = target;

        /// <summary>Runs one frame of game time.</summary>
        public static void Frame()
        {
            backThisFrame = backPressed; backPressed = false;
            tappedThisFrame = tapped; tapped = null;

            foreach (Action a in later.ToList()) { later.Remove(a); a(); }

            List<MonoBehaviour> live = Behaviours().ToList();
            // Awake waits for the next Frame and for an enabled script; Unity calls it as soon as
            // an active object is created or loaded, on disabled scripts too.
            foreach (MonoBehaviour b in live)
                if (!b.awoken && Live(b)) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in live)
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && Live(b)) Send(b, "Update");

            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.startFrame == FrameCount) continue;
                if (!Live(c.owner, true)) { c.done = true; continue; }
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (var i in invokes.Where(i => i.at <= GameTime).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.gameObject.destroyed) Send(i.owner, i.method);
            }

            backThisFrame = false; tappedThisFrame = null;
            GameTime += FrameStep * Time.timeScale;
            FrameCount++;

            foreach (var load in pendingLoads.ToList())
            {
                pendingLoads.Remove(load);
                LoadScene(load.scene);
                load.op.isDone = true;
            }
        }

        /// <summary>Lets that much game time pass, or that many frames when time stands still.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        static bool Live(MonoBehaviour b, bool forCoroutine = false) =>
            !b.gameObject.destroyed && b.gameObject.activeInHierarchy && (forCoroutine || b.enabled);

        internal static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Calls the script's method of that name, if it has one; a coroutine is started.</summary>
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), message);
            if (m == null) return;
            object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            if (r is IEnumerator e) b.StartCoroutine(e);
        }

        internal static MethodInfo Find(Type t, string name)
        {
            if (!messages.TryGetValue(t, out MethodInfo[] all))
            {
                var list = new List<MethodInfo>();
                for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                    list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                messages[t] = all = list.ToArray();
            }
            return all.FirstOrDefault(m => m.Name == name);
        }

        /// <summary>Calls the named method on every script of the scene that has it, as SendMessage does.</summary>
        internal static void Broadcast(string name, params object[] args)
        {
            // Scripts on inactive objects get the call too; Unity's SendMessage sends nothing to
            // inactive objects.
            foreach (MonoBehaviour b in Behaviours())
                if (!b.gameObject.destroyed) Send(b, name, args);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            invokes.Add((owner, method, GameTime + delay));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, root = routine, startFrame = FrameCount };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner && c.root == routine) c.done = true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                switch (c.waiting)
                {
                    case WaitForSeconds w when GameTime < w.until: return;
                    case AsyncOperation a when !a.isDone: return;
                    case Coroutine k when !k.done: return;
                }
                c.waiting = null;
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext())
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w2) w2.until = GameTime + w2.seconds;
                c.waiting = y;
                return;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal int startFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
