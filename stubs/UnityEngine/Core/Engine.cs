// Stand-in for the Unity engine's player loop (UnityEngine): the world of live objects, the frame loop
// (Start, FixedUpdate + physics/tween fixed steps, Update, coroutines, Invoke, tweens, LateUpdate,
// end-of-frame destroys and level loads), activation (Awake/OnEnable/OnDisable), destruction and scenes.
//
// For other stand-in parts: Engine.SendCallback(GameObject go, string method, object arg) calls the method
// of that name (any access, looked up through the type chain) on every MonoBehaviour of an active, live
// object, with arg if the method takes one parameter (pass null for none); an exception is logged with
// Debug.LogException. It returns whether any behaviour had the method. Physics sends OnTriggerEnter/Exit with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        /// <summary>
        /// Each frame advances time by exactly this step, times Time.timeScale, whatever real time
        /// has passed. Unity measures each frame's real duration. At timeScale 1, 30 frames
        /// therefore always make one second of Time.time.
        /// </summary>
        private const float FrameTime = 1f / 30f;
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour owner, string method, float due)> s_Invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly List<(Object obj, float due)> s_Destroys = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), List<MethodInfo>> s_Methods = new Dictionary<(Type, string), List<MethodInfo>>();
        private static double s_Time;
        private static double s_FixedTime;
        private static bool s_InFrame;
        private static string s_PendingScene;
        private static int s_PendingFrame;
        private static AsyncOperation s_PendingOp;

        // While above zero (a layout or a clone being built) no callback runs; the builder activates afterwards.
        internal static int s_Suspend;
        internal static string[] s_SceneOrder = new string[0];
        internal static int s_LoadedLevel = -1;
        internal static string s_LoadedLevelName = "";

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        // Live objects of the world (not prefab assets, not destroyed), roots in creation order, each depth first.
        internal static List<GameObject> WorldObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null)
                {
                    AddTree(go, list);
                }
            }
            return list;
        }

        private static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                AddTree(child.m_GameObject, list);
            }
        }

        private static bool CanRun(GameObject go)
        {
            return s_Suspend == 0 && !go.m_IsAsset && !go.m_Destroyed;
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
            {
                return;
            }
            s_Behaviours.Add(mb);
            if (CanRun(c.m_GameObject) && c.m_GameObject.activeInHierarchy)
            {
                Wake(mb);
            }
        }

        // The object became active in the hierarchy: Awake (first time) and OnEnable down its active subtree.
        internal static void Activate(GameObject go)
        {
            if (!CanRun(go) || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                if (c is MonoBehaviour && !c.m_Destroyed)
                {
                    Wake((MonoBehaviour)c);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf && child.m_Parent == go.m_Transform)
                {
                    Activate(child.m_GameObject);
                }
            }
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (!mb.m_Destroyed && mb.enabled && !mb.m_EnableSent && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_EnableSent = true;
                Call(mb, "OnEnable");
            }
        }

        // The object stopped being active in the hierarchy: OnDisable down its subtree; its coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            if (go.m_IsAsset)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    StopCoroutines(mb, co => true);
                    Disable(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf)
                {
                    Deactivate(child.m_GameObject);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.m_Awoken || mb.m_Destroyed || !CanRun(mb.m_GameObject) || !mb.m_GameObject.activeInHierarchy)
            {
                return;
            }
            if (mb.enabled)
            {
                Wake(mb);
            }
            else
            {
                Disable(mb);
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (mb.m_EnableSent)
            {
                mb.m_EnableSent = false;
                Call(mb, "OnDisable");
            }
        }

        private static List<MethodInfo> Methods(Type type, string name)
        {
            List<MethodInfo> list;
            if (!s_Methods.TryGetValue((type, name), out list))
            {
                list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(AnyInstance))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                        {
                            list.Add(m);
                        }
                    }
                }
                s_Methods[(type, name)] = list;
            }
            return list;
        }

        private static MethodInfo FindMethod(Type type, string name, bool hasArg, object arg)
        {
            MethodInfo none = null;
            foreach (MethodInfo m in Methods(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    none = none ?? m;
                }
                else if (hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                {
                    return m;
                }
            }
            return none;
        }

        // Runs a callback of a behaviour if it has one; an exception is logged. A callback returning an
        // IEnumerator runs as a coroutine (IEnumerator Start). Returns whether the method exists.
        private static bool Call(MonoBehaviour mb, string name, bool hasArg = false, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, hasArg, arg);
            if (m == null)
            {
                return false;
            }
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
                // Any callback that returns an IEnumerator runs as a coroutine here, Awake and
                // Update included. Unity accepts this only for Start and certain event messages
                // such as collision and trigger callbacks.
                if (result is IEnumerator)
                {
                    StartCoroutine(mb, (IEnumerator)result, null);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        public static bool SendCallback(GameObject go, string method, object arg)
        {
            if (!Object.IsAlive(go) || !CanRun(go) || !go.activeInHierarchy)
            {
                return false;
            }
            bool found = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_Destroyed)
                {
                    found |= Call((MonoBehaviour)c, method, arg != null, arg);
                }
            }
            return found;
        }

        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string methodName)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, false, null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            try
            {
                return (IEnumerator)m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!CanRun(mb.m_GameObject) || !mb.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(mb, routine, methodName);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == (object)mb && match(co))
                {
                    co.m_Done = true;
                }
            }
        }

        // Runs the coroutine until it yields something to wait for; a yielded IEnumerator runs nested at once.
        private static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0)
                    {
                        co.m_Done = true;
                        ResumeWaiters(co);
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    co.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                co.m_Wait = y;
                co.m_WaitFrame = Time.frameCount;
                if (y is WaitForSeconds)
                {
                    co.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
                }
                return;
            }
        }

        // A coroutine that yielded this one (an earlier frame) goes on as soon as it ends.
        private static void ResumeWaiters(Coroutine done)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Wait == done && !co.m_Done && co.m_WaitFrame < Time.frameCount)
                {
                    Advance(co);
                }
            }
        }

        private static bool Ready(Coroutine co)
        {
            if (Time.frameCount <= co.m_WaitFrame)
            {
                return false;
            }
            if (co.m_Wait is WaitForSeconds)
            {
                return Time.time >= co.m_WaitUntil;
            }
            if (co.m_Wait is AsyncOperation)
            {
                return ((AsyncOperation)co.m_Wait).isDone;
            }
            if (co.m_Wait is Coroutine)
            {
                return ((Coroutine)co.m_Wait).m_Done;
            }
            return true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Owner.m_Destroyed)
                {
                    co.m_Done = true;
                }
                if (!co.m_Done && Ready(co))
                {
                    Advance(co);
                }
            }
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour mb, string methodName, float delay)
        {
            s_Invokes.Add((mb, methodName, Time.time + delay));
        }

        internal static void CancelInvokes(MonoBehaviour mb, string methodName)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)mb && (methodName == null || i.method == methodName));
        }

        private static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.due <= Time.time && s_Invokes.Remove(inv) && !inv.owner.m_Destroyed)
                {
                    if (!Call(inv.owner, inv.method))
                    {
                        Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                    }
                }
            }
        }

        // ---- destruction ----

        internal static void RequestDestroy(Object obj, float delay)
        {
            if (Object.IsAlive(obj))
            {
                s_Destroys.Add((obj, Time.time + delay));
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            if (obj is GameObject)
            {
                DestroyObject((GameObject)obj);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component)
            {
                DestroyComponent((Component)obj, true);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyObject(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            List<GameObject> tree = new List<GameObject>();
            AddTree(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    DestroyComponent(c, false);
                }
                g.m_Destroyed = true;
            }
            Transform t = go.m_Transform;
            if (t.m_Parent != null)
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
        }

        private static void DestroyComponent(Component c, bool remove)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !c.m_GameObject.m_IsAsset)
            {
                StopCoroutines(mb, co => true);
                CancelInvokes(mb, null);
                Disable(mb);
                if (mb.m_Awoken)
                {
                    Call(mb, "OnDestroy");
                }
            }
            c.m_Destroyed = true;
            if (remove)
            {
                c.m_GameObject.m_Components.Remove(c);
            }
        }

        private static void RunDestroys()
        {
            for (int guard = 0; guard < 10 && s_Destroys.Count > 0; guard++)
            {
                var due = s_Destroys.FindAll(d => d.due <= Time.time);
                if (due.Count == 0)
                {
                    break;
                }
                s_Destroys.RemoveAll(d => d.due <= Time.time);
                foreach (var d in due)
                {
                    DestroyNow(d.obj);
                }
            }
            s_Destroys.RemoveAll(d => !Object.IsAlive(d.obj));
            s_Objects.RemoveAll(go => go.m_Destroyed);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
        }

        // ---- frame ----

        private static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> pending = s_Behaviours.FindAll(mb => mb.m_EnableSent && !mb.m_Started && !mb.m_Destroyed);
                if (pending.Count == 0)
                {
                    return;
                }
                foreach (MonoBehaviour mb in pending)
                {
                    if (mb.m_EnableSent && !mb.m_Started && !mb.m_Destroyed)
                    {
                        mb.m_Started = true;
                        Call(mb, "Start");
                    }
                }
            }
        }

        private static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_EnableSent && mb.m_Started && !mb.m_Destroyed)
                {
                    Call(mb, name);
                }
            }
        }

        private static void Guard(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Frame()
        {
            if (s_InFrame)
            {
                throw new InvalidOperationException("A frame cannot run inside another frame.");
            }
            s_InFrame = true;
            try
            {
                Input.BeginFrame();
                Time.frameCount++;
                float dt = FrameTime * Time.timeScale;
                s_Time += dt;
                Time.unscaledDeltaTime = FrameTime;
                // This advances by the fixed frame step rather than by the wall clock as in Unity,
                // so it stays in step with frameCount: after 90 frames it has grown by 3.
                Time.realtimeSinceStartup += FrameTime;
                Time.time = (float)s_Time;
                Time.deltaTime = dt;
                RunStarts();
                float fdt = Time.fixedDeltaTime;
                while (fdt > 0f && s_FixedTime + fdt <= s_Time + 1e-7)
                {
                    s_FixedTime += fdt;
                    Time.time = (float)s_FixedTime;
                    Time.deltaTime = fdt;
                    Broadcast("FixedUpdate");
                    Guard(Physics.AfterFixedStep);
                    Guard(() => DG.Tweening.DOTween.Step(fdt, fdt, true));
                }
                Time.time = (float)s_Time;
                Time.deltaTime = dt;
                RunStarts();
                Broadcast("Update");
                RunCoroutines();
                RunInvokes();
                Guard(() => DG.Tweening.DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime, false));
                Broadcast("LateUpdate");
                RunDestroys();
                if (s_PendingScene != null && Time.frameCount > s_PendingFrame)
                {
                    string scene = s_PendingScene;
                    AsyncOperation op = s_PendingOp;
                    s_PendingScene = null;
                    s_PendingOp = null;
                    LoadSceneNow(scene);
                    if (op != null)
                    {
                        op.m_IsDone = true;
                    }
                }
            }
            finally
            {
                s_InFrame = false;
            }
        }

        // ---- scenes ----

        // Inside a frame the load happens at its end (async: at the end of the next frame); outside, at once.
        internal static AsyncOperation RequestLoad(string sceneName, bool async)
        {
            AsyncOperation op = async ? new AsyncOperation() : null;
            if (!async && !s_InFrame)
            {
                LoadSceneNow(sceneName);
                return null;
            }
            s_PendingScene = sceneName;
            s_PendingOp = op;
            s_PendingFrame = async ? Time.frameCount : Time.frameCount - 1;
            return op;
        }

        internal static void LoadSceneNow(string sceneName)
        {
            // Scenes are read by LayoutReader from Assets/Scenes/<name>.scene files beside the
            // program, not from the scenes built into a player. A name with no such file logs an
            // error and leaves the current world untouched.
            string path = Path.Combine(AppContext.BaseDirectory, "Assets", "Scenes", sceneName + ".scene");
            if (!File.Exists(path))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because its file is missing.");
                return;
            }
            List<MonoBehaviour> survivors = new List<MonoBehaviour>();
            foreach (GameObject go in WorldObjects())
            {
                if (go.m_Transform.root.m_GameObject.m_DontDestroyOnLoad)
                {
                    survivors.AddRange(go.GetComponents<MonoBehaviour>());
                }
            }
            foreach (GameObject go in WorldObjects())
            {
                if (go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            s_Objects.RemoveAll(go => go.m_Destroyed);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            s_LoadedLevel = Array.IndexOf(s_SceneOrder, sceneName);
            s_LoadedLevelName = sceneName;
            LayoutReader.LoadScene(path);
            // Only behaviours that survived the load, under a DontDestroyOnLoad root, get
            // OnLevelWasLoaded here. In Unity, the active behaviours of the newly loaded scene
            // receive it as well.
            foreach (MonoBehaviour mb in survivors)
            {
                if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                {
                    Call(mb, "OnLevelWasLoaded", true, s_LoadedLevel);
                }
            }
        }

        internal static void Quit()
        {
            if (EngineHost.QuitRequested)
            {
                return;
            }
            EngineHost.QuitRequested = true;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Destroyed && CanRun(mb.m_GameObject) && mb.m_GameObject.activeInHierarchy)
                {
                    Call(mb, "OnApplicationQuit");
                }
            }
            // As the player does on quitting, every object is then destroyed (OnDisable, OnDestroy).
            foreach (GameObject go in WorldObjects())
            {
                if (go.m_Transform.m_Parent == null)
                {
                    DestroyNow(go);
                }
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in WorldObjects())
            {
                if (go.m_Transform.m_Parent == null)
                {
                    DestroyNow(go);
                }
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Time = 0;
            s_FixedTime = 0;
            s_PendingScene = null;
            s_PendingOp = null;
            s_LoadedLevel = -1;
            s_LoadedLevelName = "";
            Time.Reset();
            Input.Reset();
            Resources.ClearCache();
            AndroidJavaObject.AnswerPaidOnce(null);
        }
    }
}
