using UnityEngine;

/// <summary>
/// The game's log calls, handed on to Unity's Debug.
/// </summary>
public static class CDebug
{
    public static void log(object message)
    {
        Debug.Log(message);
    }

    public static void logFormat(string format, params object[] args)
    {
        Debug.LogFormat(format, args);
    }

    public static void error(object message)
    {
        Debug.LogError(message);
    }

    public static void errorFormat(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }
}
