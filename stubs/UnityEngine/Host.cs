// Stand-in of the Unity engine: the host loop. Loads a scene by running the builder that the host
// registered for its index, wakes it, and runs frames: Start, FixedUpdate, a plain physics step,
// Update, due invokes, coroutines, LateUpdate, then destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal float due;
            internal long order;
        }

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static long invokeOrder;
        internal static bool loading;
        static bool inFrame;
        static int? pendingScene;

        /// <summary>
        /// Exceptions thrown by the game's code; each is also written to the error console, and the
        /// frame goes on, as in the engine.
        /// </summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        static int frameCount;

        public static void RegisterScene(int index, Action builder)
        {
            scenes[index] = builder;
        }

        /// <summary>
        /// A prefab lives outside the scene: it is not found, updated or woken; Instantiate copies it
        /// into the scene.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        /// <summary>
        /// Destroys every scene object, runs the builder, then calls Awake and OnEnable of every
        /// active behaviour in creation order. Asked for during a frame, it happens at the frame's
        /// end.
        /// </summary>
        public static void LoadScene(int index)
        {
            if (inFrame)
            {
                pendingScene = index;
                return;
            }
            Unload();
            loading = true;
            try
            {
                scenes[index]();
            }
            finally
            {
                loading = false;
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.go.InScene && mb.go.activeInHierarchy && !mb.awoken) Activate(mb);
            }
        }

        /// <summary>
        /// Leaves no object, coroutine or invoke behind; behaviours get OnDisable first.
        /// </summary>
        public static void Unload()
        {
            foreach (MonoBehaviour mb in Live().ToList()) Call(mb, "OnDisable");
            foreach (GameObject go in objects) go.destroyed = true;
            foreach (MonoBehaviour mb in behaviours) mb.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
        }

        /// <summary>
        /// As a new process: nothing loaded, the clock at 0.
        /// </summary>
        public static void Reset()
        {
            Unload();
            Time.time = 0f;
            frameCount = 0;
        }

        /// <summary>
        /// Runs frames of the given length until the seconds have passed.
        /// </summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++) RunFrame(deltaTime);
        }

        public static void RunFrame(float deltaTime)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Behaviours made by a Start get theirs in the same frame, before their first update.
            List<MonoBehaviour> starting;
            while ((starting = Live().Where(m => !m.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour mb in starting)
                {
                    if (!Alive(mb) || mb.started) continue;
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine, null);
                }
            }
            CallStarted("FixedUpdate");
            Physics(deltaTime);
            CallStarted("Update");
            RunInvokes();
            RunCoroutines();
            CallStarted("LateUpdate");
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            inFrame = false;
            if (pendingScene.HasValue)
            {
                int index = pendingScene.Value;
                pendingScene = null;
                LoadScene(index);
            }
        }

        static void CallStarted(string methodName)
        {
            foreach (MonoBehaviour mb in Live().Where(m => m.started).ToList())
            {
                if (Alive(mb)) Call(mb, methodName);
            }
        }

        /// <summary>
        /// Sends a message to every active behaviour, as the engine does with OnApplicationPause.
        /// </summary>
        public static void Broadcast(string methodName, object value)
        {
            foreach (MonoBehaviour mb in Live().ToList()) Call(mb, methodName, value);
        }

        internal static IEnumerable<GameObject> ActiveSceneObjects()
        {
            return objects.Where(go => !go.destroyed && go.InScene && go.activeInHierarchy).ToList();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return behaviours.Where(Alive);
        }

        static bool Alive(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabledFlag && mb.go.activeInHierarchy && mb.go.InScene;
        }

        /// <summary>
        /// Each body moves by its velocity and turns by its angular velocity; forces and torques
        /// change those on non-kinematic bodies, mass 1. No gravity, no collisions.
        /// </summary>
        static void Physics(float dt)
        {
            foreach (GameObject go in ActiveSceneObjects())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                if (!body.isKinematic)
                {
                    body.velocity += body.force * dt;
                    body.angularVelocity += body.torque * dt;
                }
                body.force = Vector2.zero;
                body.torque = 0f;
                go.transform.position += (Vector3)(body.velocity * dt);
                go.transform.rotation = go.transform.rotation * Quaternion.Euler(0f, 0f, body.angularVelocity * dt);
            }
        }

        static void RunInvokes()
        {
            while (true)
            {
                Invocation next = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault();
                if (next == null) return;
                invokes.Remove(next);
                if (!next.owner.destroyed) Call(next.owner, next.methodName);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && frameCount >= c.resumeFrame && Time.time >= c.resumeTime) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine c)
        {
            if (c.done || c.owner.destroyed || !c.owner.go.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            c.resumeFrame = frameCount + 1;
            c.resumeTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        /// <summary>
        /// Calls a method of the behaviour by name, public or not, with the value if it takes one.
        /// </summary>
        public static object Call(MonoBehaviour mb, string methodName, object value = null)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[(type, methodName)] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
        }

        /// <summary>
        /// Wakes and enables the behaviours of an object that has just become active, with its
        /// active children.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy || !go.InScene || loading) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Activate(mb);
            foreach (Transform child in go.transform) Wake(child.gameObject);
        }

        internal static void Sleep(GameObject go)
        {
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf) Sleep(child.gameObject);
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken && mb.enabledFlag) Call(mb, "OnDisable");
                foreach (Coroutine c in coroutines.Where(c => c.owner == mb)) c.done = true;
            }
        }

        internal static void ScheduleDestroy(Object obj, float due)
        {
            destroys.Add((obj, due));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag && c.go.activeInHierarchy) Call(mb, "OnDisable");
                c.go.components.Remove(c);
                c.destroyed = true;
                return;
            }
            if (go.activeInHierarchy) Sleep(go);
            MarkDestroyed(go);
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.activeFlag = source.activeFlag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c == source.transform) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Copies what the engine serialises: every field of its own components, and the public
        /// fields of scripts; references into the copied hierarchy are re-pointed.
        /// </summary>
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
            Assembly engine = typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Transform) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t.Assembly != engine && !f.IsPublic) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
        }
    }
}
