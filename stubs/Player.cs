// Stand-in for the Unity 4 engine: input, time, the application, preferences, the log, the screen
// and Android's Java bridge, as the player on a phone would give them to the scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Host.mouse; } }
        /// <summary>
        /// Only button 0 is ever reported; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float value;
            return Host.axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Scaled by timeScale, as is time.</summary>
        public static float deltaTime;
        public static float time;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel;
        internal static int levelToLoad = -1;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            if (Host.scenes.ContainsKey(index))
                levelToLoad = index;
            else
                Debug.LogError("Level " + index + " is not in the build");
        }

        public static void OpenURL(string url)
        {
            // Only prints; Unity opens the address in the browser or mail app.
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            // Only prints and the program goes on running, unlike Unity, which closes the player.
            Debug.Log("Quit: the player closes");
        }
    }

    /// <summary>Kept in a text file in the working folder, so they last from run to run.</summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints()
        {
            if (ints == null)
                ints = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            return ints;
        }

        public static int GetInt(string key)
        {
            int value;
            return Ints().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Ints()[key] = value;
            File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            ints = new Dictionary<string, int>();
            File.Delete(file);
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
            Console.WriteLine("Error: " + message);
        }

        /// <summary>Nothing to draw on: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    /// <summary>There is no Java VM here: calls are printed.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Java: " + className + "." + methodName + "()");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("Java: " + className + "." + methodName + "()");
            // Whatever the method, this returns a new object for the same class name instead of a
            // result from Java, as Unity would.
            return (T)(object)new AndroidJavaObject(className);
        }
    }
}
