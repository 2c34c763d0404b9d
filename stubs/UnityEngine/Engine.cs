// Stand-in for the Unity engine: the frame loop, time, input, scene loading and quitting, kept plain.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// What the host drives: the live objects of the scene, the held axis and one frame at a time.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static float axis;
        public static int sceneToLoad = -1;
        public static bool quit;
        internal static double time;
        internal static KeyCode pressed;
        internal static List<Object> destroyed = new List<Object>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public bool stopped;
        }

        /// <summary>
        /// Empties the scene before the host builds another one.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            sceneToLoad = -1;
        }

        /// <summary>
        /// One frame: Start once, Update, coroutines, bodies, then destroyed objects leave.
        /// </summary>
        public static void RunFrame(float deltaTime, KeyCode key)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            pressed = key;
            List<GameObject> scene = new List<GameObject>(objects);
            // Start on the active scripts not started yet, then Update on the started ones.
            foreach (string method in new[] { "Start", "Update" })
            {
                foreach (GameObject go in scene)
                {
                    foreach (Component c in new List<Component>(go.components))
                    {
                        if (c is MonoBehaviour mb && go.activeSelf && mb.started == (method == "Update"))
                        {
                            mb.started = true;
                            Call(mb, method);
                        }
                    }
                }
            }
            foreach (Routine r in new List<Routine>(routines))
            {
                if (!r.stopped && r.resumeAt <= time + 1e-6)
                {
                    Step(r);
                }
            }
            foreach (GameObject go in objects)
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (go.activeSelf && body != null && body.bodyType != RigidbodyType2D.Static)
                {
                    go.transform.position = go.transform.position + new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime, 0);
                }
            }
            pressed = KeyCode.None;
            Sweep();
        }

        /// <summary>
        /// Takes the destroyed objects and components out of the scene.
        /// </summary>
        public static void Sweep()
        {
            foreach (Object obj in destroyed)
            {
                if (obj is GameObject go)
                {
                    objects.Remove(go);
                    go.destroyed = true;
                    StopCoroutines(go);
                }
                else if (obj is Component c)
                {
                    c.gameObject.components.Remove(c);
                }
            }
            destroyed.Clear();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine();
            r.owner = owner;
            r.body = body;
            routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutines(GameObject go)
        {
            foreach (Routine r in routines)
            {
                if (r.owner.gameObject == go)
                {
                    r.stopped = true;
                }
            }
            routines.RemoveAll(r => r.stopped);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeAt = time + (wait != null ? wait.seconds : 0.001);
        }

        static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        None,
        F,
        DownArrow,
        LeftArrow,
        RightArrow,
        UpArrow
    }

    public static class Input
    {
        /// <summary>
        /// The host holds the Horizontal axis; other axes read 0.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal" ? Engine.axis : 0;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == Engine.pressed;
        }

        public static bool anyKeyDown
        {
            get { return Engine.pressed != KeyCode.None; }
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host builds the scene afresh once the current command or frame is done.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
