// Stand-in for Unity's Application, Debug, GUI and SystemInfo: what the engine is asked to do is kept in EngineDriver and printed.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static void OpenURL(string url)
        {
            EngineDriver.OpenedUrls.Add(url);
            Console.WriteLine("Open URL: " + url);
        }

        public static void Quit() { EngineDriver.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Console.WriteLine("Error: " + (message == null ? "Null" : message.ToString())); }
    }

    public static class GUI
    {
        /// <summary>Prints the text when it differs from the last label drawn.</summary>
        public static void Label(Rect position, string text)
        {
            if (text != EngineDriver.LastLabel) Console.WriteLine(text);
            EngineDriver.LastLabel = text;
        }
    }

    public static class SystemInfo
    {
        /// <summary>A hash of the machine's name: the same on every run on one machine.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }
}
