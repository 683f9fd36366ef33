// A stand-in for the engine's player loop, physics, input, GUI and logging (UnityEngine), which
// these machines lack. Engine is the host's side: it loads the levels that the host registers and
// runs one frame at a time with the keys, click and typed text that the host gives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static string loadedLevel;
        public static readonly List<GameObject> objects = new List<GameObject>();
        // What the last frame's OnGUI drew: kind, text and rect.
        public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
        internal static int frame;
        internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
        internal static string levelToLoad;
        internal static HashSet<string> keys = new HashSet<string>();
        internal static string clicked;
        internal static string typed;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int resumeFrame;
            public float resumeTime;
        }

        // Drops the level's objects and runs the builder registered under that name; statics stay.
        public static void LoadLevel(string name)
        {
            objects.Clear();
            coroutines.Clear();
            overlapping.Clear();
            drawn.Clear();
            loadedLevel = name;
            levels[name]();
        }

        public static void Frame(IEnumerable<string> keysPressed, string buttonClicked, string textTyped)
        {
            keys = new HashSet<string>(keysPressed);
            clicked = buttonClicked;
            typed = textTyped;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Call(script, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.resumeFrame <= frame && coroutine.resumeTime <= Time.time + 0.0001f)
                {
                    Step(coroutine);
                }
            }
            MoveBodies();
            drawn.Clear();
            foreach (MonoBehaviour script in Scripts())
            {
                Call(script, "OnGUI");
            }
            keys = new HashSet<string>();
            clicked = null;
            typed = null;
            frame++;
            objects.RemoveAll(destroyed.Contains);
            coroutines.RemoveAll(c => destroyed.Contains(c.owner.gameObject));
            destroyed.Clear();
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                LoadLevel(name);
            }
        }

        // The scripts of the level's active objects, taken afresh since a script may switch an
        // object on or off.
        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // Lifecycle methods are found by name; one that returns IEnumerator runs as a coroutine.
        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo info = script.GetType().GetMethod(method);
            if (info == null || !script.gameObject.active)
            {
                return;
            }
            try
            {
                object result = info.Invoke(script, args);
                if (result is IEnumerator routine)
                {
                    StartCoroutine(script, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Print(script.GetType().Name + "." + method, e.InnerException);
            }
        }

        // A script's exception is printed and the frame goes on.
        static void Print(string where, Exception e)
        {
            Console.WriteLine("exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
        }

        // Runs the coroutine to its next yield: WaitForSeconds waits by Time.time, anything else
        // until the next frame.
        static void Step(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Print(coroutine.owner.GetType().Name + "'s coroutine", e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeFrame = frame + 1;
            coroutine.resumeTime = wait == null ? 0f : Time.time + wait.seconds;
        }

        // Rigidbodies move by their velocity; a collider whose object has a Rigidbody that starts
        // to overlap a trigger sends OnTriggerEnter to the trigger's scripts.
        static void MoveBodies()
        {
            List<Collider> colliders = objects.Where(o => o.active && o.collider != null).Select(o => o.collider).ToList();
            foreach (GameObject body in objects.Where(o => o.active && o.rigidbody != null))
            {
                body.transform.position = body.transform.position + body.rigidbody.velocity * frameTime;
            }
            foreach (Collider mover in colliders.Where(c => c.rigidbody != null))
            {
                foreach (Collider trigger in colliders.Where(c => c.isTrigger && c != mover))
                {
                    if (!Physics.Overlap(mover, trigger))
                    {
                        overlapping.Remove((mover, trigger));
                    }
                    else if (overlapping.Add((mover, trigger)))
                    {
                        foreach (MonoBehaviour script in trigger.gameObject.components.OfType<MonoBehaviour>())
                        {
                            Call(script, "OnTriggerEnter", mover);
                        }
                    }
                }
            }
        }
    }

    public static class Physics
    {
        // The nearest box that the ray enters within the distance; a box holding the origin is
        // skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject o in Engine.objects.Where(o => o.active && o.collider != null))
            {
                Vector3 min = Min(o.collider);
                Vector3 max = Max(o.collider);
                float[] from = { origin.x, origin.y, origin.z }, dir = { direction.x, direction.y, direction.z };
                float[] low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
                float enter = 0f, leave = distance;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    inside &= from[axis] >= low[axis] && from[axis] <= high[axis];
                    if (dir[axis] == 0f)
                    {
                        if (from[axis] < low[axis] || from[axis] > high[axis])
                        {
                            leave = -1f;
                        }
                        continue;
                    }
                    float t1 = (low[axis] - from[axis]) / dir[axis], t2 = (high[axis] - from[axis]) / dir[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (!inside && enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = o.collider;
                    hitInfo.distance = enter;
                }
            }
            return hitInfo.collider != null;
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 minA = Min(a), maxA = Max(a), minB = Min(b), maxB = Max(b);
            return minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y && minA.z < maxB.z && minB.z < maxA.z;
        }

        static Vector3 Min(Collider c)
        {
            return c.transform.position + c.size * -0.5f;
        }

        static Vector3 Max(Collider c)
        {
            return c.transform.position + c.size * 0.5f;
        }
    }

    // True for the keys that the host gives this frame.
    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Engine.keys.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return Engine.keys.Contains(name);
        }
    }

    // Nothing is drawn: each call is recorded for the host.
    public static class GUI
    {
        public static void Box(Rect position, string text)
        {
            Engine.drawn.Add(("box", text, position));
        }

        public static void Label(Rect position, string text)
        {
            Engine.drawn.Add(("label", text, position));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        // True when the host clicks this label in this frame.
        public static bool Button(Rect position, string text)
        {
            Engine.drawn.Add(("button", text, position));
            return Engine.clicked == text;
        }

        // The text that the host types in this frame, else the text passed in.
        public static string TextField(Rect position, string text)
        {
            string shown = Engine.typed ?? text;
            Engine.drawn.Add(("field", shown, position));
            return shown;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }
    }
}
