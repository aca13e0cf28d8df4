// Stand-in for Unity: the player loop (life cycle, frames, coroutines, Invoke, physics steps), time and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float frameSeconds = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool live;
        internal static double realtime, time;
        internal static int frame;

        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static double fixedTime;
        private static Exception firstError;

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int readyFrame;
            public double readyTime;
        }

        /// <summary>Calls a script's method by name, private or public, as Unity does for its messages.</summary>
        internal static object Call(MonoBehaviour target, string name, object argument)
        {
            MethodInfo method = Method(target.GetType(), name);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>Awake and OnEnable for an object that is now active, and its active children.</summary>
        internal static void Awaken(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components.ToArray())
            {
                Awaken(component);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        internal static void Awaken(Component component)
        {
            if (component is MonoBehaviour behaviour && component.gameObject.activeInHierarchy)
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null);
                }
                if (behaviour.enabled)
                {
                    Call(behaviour, "OnEnable", null);
                }
            }
        }

        /// <summary>Enabled scripts on active objects, checked as the walk reaches each one.</summary>
        private static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray())
                .Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
        }

        private static void Each(string message)
        {
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started)
                {
                    Guarded(() => Call(behaviour, message, null));
                }
            }
        }

        /// <summary>As in Unity, a script's exception is reported and the frame goes on; the first one is thrown once the frame ends.</summary>
        private static void Guarded(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                firstError = firstError ?? e;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            if (Step(routine))
            {
                routines.Add(routine);
            }
            return new Coroutine();
        }

        private static bool Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                return false;
            }
            routine.readyFrame = frame + 1;
            // Only WaitForSeconds sets a wait time. Any other yielded value, a Coroutine from
            // StartCoroutine included, resumes on the next frame, whereas Unity resumes a routine
            // that yields a Coroutine only once that coroutine has finished.
            routine.readyTime = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        internal static void Frame(float scrollWheel, Touch[] touches)
        {
            frame++;
            Input.scrollWheel = scrollWheel;
            Input.current = touches ?? new Touch[0];
            realtime += frameSeconds;
            Time.deltaTime = frameSeconds * Time.timeScale;

            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.awoken && !behaviour.started)
                {
                    behaviour.started = true;
                    Guarded(() =>
                    {
                        if (Call(behaviour, "Start", null) is IEnumerator steps)
                        {
                            StartCoroutine(behaviour, steps);
                        }
                    });
                }
            }

            fixedTime += Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Each("FixedUpdate");
                // Bodies only drift by their velocity here: useGravity is ignored and nothing
                // collides, while Unity's physics pulls bodies with useGravity down and resolves
                // collisions.
                foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                {
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                }
            }

            time += Time.deltaTime;
            Each("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (frame >= routine.readyFrame && time >= routine.readyTime - 1e-6)
                {
                    routines.Remove(routine);
                    Guarded(() =>
                    {
                        if (Step(routine))
                        {
                            routines.Add(routine);
                        }
                    });
                }
            }
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.owner.destroyed)
                {
                    invokes.Remove(invoke);
                }
                else if (time >= invoke.due - 1e-6)
                {
                    invokes.Remove(invoke);
                    Guarded(() => Call(invoke.owner, invoke.method, null));
                }
            }
            Each("LateUpdate");

            Input.scrollWheel = 0f;
            Input.current = new Touch[0];
            SceneManagement.SceneManager.EndOfFrame();
            if (firstError != null)
            {
                Exception error = firstError;
                firstError = null;
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>The old scene's woken scripts get OnDestroy, then its objects, coroutines and Invokes go; the new one is built, then woken.</summary>
        internal static void Switch(Action build)
        {
            // Only OnDestroy is sent when the scene goes; Unity sends OnDisable to enabled scripts
            // before it.
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToArray())
            {
                Guarded(() => Call(behaviour, "OnDestroy", null));
            }
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            live = false;
            build();
            live = true;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToArray())
            {
                Awaken(root);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;

        /// <summary>Moved by the frames that run, not by the wall clock, so a run repeats exactly.</summary>
        public static float realtimeSinceStartup => (float)Engine.realtime;
    }

    public class AsyncOperation
    {
        internal readonly string sceneName;

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string activeScene, pendingScene;
        private static AsyncOperation loading;

        /// <summary>Not in Unity: the host names the builder that makes a scene's objects.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Not in Unity: the host runs one frame of 0.02 s, with the player's input for it.</summary>
        public static void RunFrame(float scrollWheel = 0f, params Touch[] touches) => Engine.Frame(scrollWheel, touches);

        /// <summary>Switches at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pendingScene = sceneName;

        /// <summary>Progress climbs to 0.9 over a few frames, then the operation is done and the scene switches.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation(sceneName);

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        /// <summary>
        /// The index is ignored and the active scene comes back for any value, whereas Unity
        /// returns the scene loaded at that index and throws for an index out of range.
        /// </summary>
        public static Scene GetSceneAt(int index) => new Scene { name = activeScene };

        internal static void EndOfFrame()
        {
            if (loading != null)
            {
                if (loading.progress >= 0.9f)
                {
                    // The operation finishes with progress left at 0.9, while in Unity progress
                    // reaches 1 once isDone is true.
                    loading.isDone = true;
                    pendingScene = loading.sceneName;
                    loading = null;
                }
                else
                {
                    loading.progress = Math.Min(0.9f, loading.progress + 0.25f);
                }
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                if (!builders.TryGetValue(name, out Action build))
                {
                    throw new ArgumentException("Scene '" + name + "' couldn't be loaded: no builder is registered for it.");
                }
                activeScene = name;
                Engine.Switch(build);
            }
        }
    }
}
