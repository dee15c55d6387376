// Stand-in for Unity's Application, Debug and Screen (with the one screen pixel buffer the renderer clears).
using System;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>The data folder; the host sets it.</summary>
        public static string dataPath = "Assets";

        public static event LogCallback logMessageReceived;

        /// <summary>Where this player runs: this machine (Linux), not the game's Android target.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>The player settings' bundle version (Unity's default).</summary>
        public static string version { get { return "1.0"; } }

        /// <summary>Whether this machine has a working network interface.</summary>
        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        internal static void Log(string message, LogType type)
        {
            logMessageReceived?.Invoke(message, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogException(Exception exception) { Write(exception, LogType.Exception); }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine("[" + type + "] " + text);
            Application.Log(text, type);
        }
    }

    public static class Screen
    {
        public static int width = 320;
        public static int height = 240;

        static Color[] s_Pixels = new Color[0];

        /// <summary>The screen's pixels, row by row from the bottom left, as the last frame left them.</summary>
        internal static Color[] pixels
        {
            get
            {
                if (s_Pixels.Length != width * height) { Clear(); }
                return s_Pixels;
            }
        }

        /// <summary>The renderer clears the screen to the main camera's background colour each frame.</summary>
        internal static void Clear()
        {
            if (s_Pixels.Length != width * height) { s_Pixels = new Color[width * height]; }
            Camera cam = Camera.main;
            Color c = cam != null ? cam.backgroundColor : Color.black;
            for (int i = 0; i < s_Pixels.Length; i++) { s_Pixels[i] = c; }
        }
    }
}
