using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, at time 0, with empty PlayerPrefs in a folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string m_dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", m_dataPath);
        Restart();
    }

    /// <summary>
    /// What a new start of the program has: no objects, no cached records, PlayerPrefs as saved.
    /// </summary>
    protected static void Restart()
    {
        PlayerLoop.Reset();
        typeof(SA_NonMonoSingleton<VirtualDBManager>).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>
    /// The login's record step on its own: every record loaded or made, then saved.
    /// </summary>
    protected static void LoginRecords(string platform = "guest", int platformId = 0, string name = null)
    {
        VirtualDBManager.Instance.getAllDB(0, "en", platform, platformId, name, null);
        VirtualDBManager.Instance.saveUpdateDB();
    }

    /// <summary>
    /// What the Player does at the start: the boot object and its first frame (login, lobby).
    /// </summary>
    protected static AppController StartGame()
    {
        AppController app = new GameObject("AppController").AddComponent<AppController>();
        PlayerLoop.Frame();
        return app;
    }

    /// <summary>
    /// The reply a Packet builder's callback receives.
    /// </summary>
    protected static IDictionary Reply(Action<GameServer.OnRecvCallBack> send)
    {
        IDictionary reply = null;
        send(json => reply = json);
        Assert.NotNull(reply);
        return reply;
    }

    protected static long Code(IDictionary reply) => (long)reply["code"];

    protected static ViewController Open(string panel, System.Collections.Generic.Dictionary<string, object> intent = null, ViewController.OnIntentCallBack callBack = null) =>
        ViewControllerManager.Instance.CreateViewController(panel, intent, callBack);

    protected static string Text(Component view, string child) => view.transform.Find(child).GetComponent<UILabel>().text;

    /// <summary>
    /// The newest of the open objects of the type (the top popup).
    /// </summary>
    protected static T Top<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().Last();

    public void Dispose()
    {
        PlayerLoop.Reset();
        if (Directory.Exists(m_dataPath))
            Directory.Delete(m_dataPath, true);
    }
}
