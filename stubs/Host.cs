// Stand-in for the Unity 4 engine: the host side that the example and the tests drive. It loads
// the scenes that are registered by index and runs frames with their input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static float step = 0.02f;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static Vector3 mouse;
        public static bool mouseDown;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            float until;
            int startFrame;

            public bool Ready { get { return steps.Current is WaitForSeconds ? Time.time >= until : frame > startFrame; } }

            /// <summary>Runs to the next yield; false once the routine is over or has thrown.</summary>
            public bool Step()
            {
                try
                {
                    if (!steps.MoveNext())
                        return false;
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message);
                    return false;
                }
                var wait = steps.Current as WaitForSeconds;
                until = wait == null ? 0 : Time.time + wait.seconds;
                startFrame = frame;
                return true;
            }
        }

        /// <summary>Drops every object and builds the scene; statics and timeScale are kept. A load
        /// asked for in a frame happens at its end, and the new scene's first frame follows with no
        /// input.</summary>
        public static void Load(int level)
        {
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = level;
            scenes[level]();
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? objects.FirstOrDefault(o => o.name == name);
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in scripts.Where(b => b.gameObject.activeInHierarchy && !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in scripts.Where(b => b.enabled && b.gameObject.activeInHierarchy && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            RaycastHit hit;
            if (mouseDown && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(mouse), out hit))
                foreach (var b in hit.collider.gameObject.GetComponents<MonoBehaviour>())
                    b.Call("OnMouseDown");
            foreach (var b in scripts.Where(b => b.enabled && b.gameObject.activeInHierarchy && b.started))
                b.Call("Update");
            foreach (var r in routines.ToList())
                if (!r.owner.gameObject.activeInHierarchy || (r.Ready && !r.Step()))
                    routines.Remove(r);
            if (Application.levelToLoad >= 0)
            {
                Load(Application.levelToLoad);
                Application.levelToLoad = -1;
                mouseDown = false;
                keysDown.Clear();
                keysUp.Clear();
                Frame(seconds);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
                Frame(step);
        }

        /// <summary>A frame with the mouse pressed over the object, seen through the main camera, then
        /// one with it released.</summary>
        public static void Click(GameObject target)
        {
            var eye = Camera.main.transform;
            var offset = target.transform.position - eye.position;
            mouse = new Vector3(Vector3.Dot(offset, eye.rotation * Vector3.right), Vector3.Dot(offset, eye.rotation * Vector3.up), 0);
            mouseDown = true;
            Frame(step);
            mouseDown = false;
            Frame(step);
        }

        /// <summary>A frame with the key pressed, then one with it released.</summary>
        public static void Press(KeyCode key, Action whileDown = null)
        {
            keysDown.Add(key);
            Frame(step);
            if (whileDown != null)
                whileDown();
            keysDown.Clear();
            keysUp.Add(key);
            Frame(step);
            keysUp.Clear();
        }
    }
}
