// Stand-in for Unity's Application, Screen and SystemInfo (the Unity engine can't be had here): the
// persistent data folder is UNITY_PERSISTENT_DATA_PATH when set; OpenURL only says what it would open.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        Android = 11,
        IPhonePlayer = 8,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string identifier => "com.game.fishing";
        public static string version => "1.0.0";
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit() => Debug.Log("Application.Quit");
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 160f;
        public static Rect safeArea { get; set; } = new Rect(0f, 0f, 1280f, 720f);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceModel => "Player";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }
}
