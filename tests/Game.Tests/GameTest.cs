using System;
using System.IO;
using UnityEngine;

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
        PlayerLoop.Reset();
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
        if (Directory.Exists(m_dataPath))
            Directory.Delete(m_dataPath, true);
    }
}
