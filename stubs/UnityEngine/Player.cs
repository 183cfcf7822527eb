// Stand-in for the Unity engine (Unity 4 API): the player loop that the engine runs each frame,
// time, coroutines, touch input, the screen, and what a player would see or hear, printed a line
// as it happens. The host (example/) builds the scene, feeds input and calls Player.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int frame;
        internal static double time;

        /// <summary>Every line printed so far.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>The GUI buttons, labels and textures drawn on the last frame.</summary>
        public static readonly List<string> Drawn = new List<string>();

        static HashSet<string> lastFrameLines = new HashSet<string>(), frameLines = new HashSet<string>();
        static int linesFrame;

        /// <summary>Prints a line, unless the frame before printed it too (a sound or clip started again each frame).</summary>
        public static void Print(string line)
        {
            if (linesFrame != frame)
            {
                lastFrameLines = linesFrame == frame - 1 ? frameLines : new HashSet<string>();
                frameLines = new HashSet<string>();
                linesFrame = frame;
            }
            if (!frameLines.Add(line) || lastFrameLines.Contains(line)) return;
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Empties the scene, the clock and the input, for a new scene.</summary>
        public static void Reset()
        {
            objects.Clear();
            Log.Clear();
            Drawn.Clear();
            frame = 0;
            time = 0;
            Input.touches = new Touch[0];
        }

        internal class Coroutine
        {
            public IEnumerator routine;
            public string name;
            public double until;
            public int frame;
            public bool endOfFrame;
        }

        /// <summary>The method of that name on the type or its bases, public or not.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            return m;
        }

        static void Call(Component c, string name)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) m.Invoke(c, null);
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        /// <summary>Runs a coroutine to its next yield and notes when it may go on.</summary>
        internal static void Step(MonoBehaviour b, Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                b.coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.frame = frame;
            c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
            c.until = time + (wait == null ? 0 : wait.seconds);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        static bool Running(MonoBehaviour b)
        {
            if (!b.enabled || !b.gameObject.activeInHierarchy || b.destroyed) return false;
            if (!b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
            return true;
        }

        static void Coroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.coroutines.ToArray())
                    if (b.coroutines.Contains(c) && b.gameObject.activeInHierarchy && c.endOfFrame == endOfFrame
                        && (endOfFrame || (c.frame < frame && time >= c.until - 1e-6)))
                        Step(b, c);
        }

        /// <summary>One frame: Start where due, coroutines, Update, OnAnimatorMove, OnGUI, end-of-frame coroutines.</summary>
        public static void Frame()
        {
            frame++;
            time += FrameTime;
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all) Running(b);
            Coroutines(false);
            foreach (MonoBehaviour b in all) if (Running(b)) Call(b, "Update");
            foreach (Animator a in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Animator>().ToList())
                if (a.enabled)
                    foreach (MonoBehaviour b in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (Running(b)) Call(b, "OnAnimatorMove");
            Drawn.Clear();
            foreach (MonoBehaviour b in Behaviours()) if (Running(b)) Call(b, "OnGUI");
            Coroutines(true);
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Player.time; } }
        public static float deltaTime { get { return Player.FrameTime; } }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    /// <summary>Positions in pixels from the bottom left of the screen.</summary>
    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
    }

    /// <summary>The touches of the current frame, set by the host.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) { Player.Print("log: " + message); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Player.Print("vibrate"); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Player.Print("open " + url); }

        /// <summary>Takes the frame that is being drawn: its GUI is printed with the file name.</summary>
        public static void CaptureScreenshot(string fileName)
        {
            Player.Print("screenshot " + fileName + " of: " + string.Join(", ", Player.Drawn));
        }
    }
}
