// Stand-in for the Unity engine: a small frame loop that does the player's part, with the time,
// screen, application, preferences and log that the scripts read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        class Pending
        {
            public MonoBehaviour owner;
            public float due;
            public Action action;
        }

        internal static List<GameObject> scene = new List<GameObject>();
        static List<Pending> pending = new List<Pending>();

        public static bool quit { get; internal set; }

        /// <summary>Ends the last scene and starts an empty one at this screen size, windowed, with
        /// a fresh temporary persistent data folder and no preferences.</summary>
        public static void NewScene(int width = 1024, int height = 768)
        {
            foreach (GameObject g in scene.ToArray())
            {
                g.destroyTree();
            }
            pending.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Screen.SetResolution(width, height, false);
            Application.persistentDataPath = Directory.CreateTempSubdirectory("reader").FullName;
            PlayerPrefs.values.Clear();
            GUI.reset();
            quit = false;
        }

        /// <summary>One frame: time advances by step; Start where it is due, Update, OnGUI, then the
        /// Invoke calls and coroutines that are due.</summary>
        public static void Frame(float step = 1 / 60f)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours())
            {
                if (!b.started)
                {
                    b.started = true;
                    message(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours())
            {
                message(b, "Update");
            }
            GUI.begin();
            foreach (MonoBehaviour b in behaviours())
            {
                message(b, "OnGUI");
            }
            GUI.end();
            List<Pending> due = pending.FindAll(p => p.due <= Time.time + 0.0001f);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Pending p in due)
            {
                pending.Remove(p);
                if (!p.owner.destroyed)
                {
                    guard(p.action);
                }
            }
        }

        /// <summary>Frames for this many seconds, or until Application.Quit is called.</summary>
        public static void Run(float seconds, float step = 1 / 60f)
        {
            float end = Time.time + seconds - step / 2;
            while (Time.time < end && !quit)
            {
                Frame(step);
            }
        }

        /// <summary>A click at this screen point: the GUI.Button under it returns true once.</summary>
        public static void Click(Vector2 point)
        {
            GUI.click = point;
        }

        /// <summary>Text typed at this screen point replaces the text of the GUI.TextArea under it.</summary>
        public static void Type(Vector2 point, string text)
        {
            GUI.typedAt = point;
            GUI.typed = text;
        }

        public static void Focus(bool focus)
        {
            foreach (GameObject g in scene.ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    message(c as MonoBehaviour, "OnApplicationFocus", focus);
                }
            }
        }

        static List<MonoBehaviour> behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in scene)
            {
                if (g.active)
                {
                    foreach (Component c in g.components)
                    {
                        MonoBehaviour b = c as MonoBehaviour;
                        if (b != null && b.enabled && b.awoken)
                        {
                            list.Add(b);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>Calls a message the player sends, when the script has it; an exception is
        /// logged and the frame goes on.</summary>
        internal static void message(MonoBehaviour b, string methodName, params object[] args)
        {
            if ((object)b == null || b.destroyed || (methodName != "Awake" && !b.gameObject.active))
            {
                return;
            }
            MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                guard(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : args));
            }
        }

        static void guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        internal static void schedule(MonoBehaviour owner, float due, Action action)
        {
            pending.Add(new Pending { owner = owner, due = due, action = action });
        }

        internal static void resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            schedule(owner, Time.time + (wait == null ? 0 : wait.seconds), () => resume(owner, routine));
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; }

        public static void Quit()
        {
            Player.quit = true;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
