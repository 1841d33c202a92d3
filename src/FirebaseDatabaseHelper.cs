/*
 * Wraps a Firebase Realtime Database root reference. initialize must run before any other instance
 * call, because it points the editor at the configured URL and stores the root reference that
 * every async method uses. getRankingAsync reads a node's children into a ranking collection. The
 * setTimeStampAsync overloads write either the server's timestamp placeholder or a given long.
 * Each async method logs its task and reports through an optional callback. The static parse
 * helpers read one key from a dictionary or snapshot and return a default when the key is missing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using UnityEngine;
using Firebase.Database;
using Firebase.Unity.Editor;

public class FirebaseDatabaseHelper
{
    private DatabaseReference m_reference;

    public FirebaseDatabaseHelper()
    {
    }

    public DatabaseReference reference
    {
        get { return m_reference; }
    }

    public void initialize()
    {
        // The editor URL is set before RootReference is read, so the cached root belongs to the
        // configured database.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(Firebase.FirebaseApp.DefaultInstance, AppSettings.Instance.firebaseDatabaseUrl);
        m_reference = FirebaseDatabase.DefaultInstance.RootReference;
    }

    public void getRankingAsync(string path, Action<FirebaseRankingDatas> callback)
    {
        m_reference.Child(path).GetValueAsync().ContinueWith(task => 
        {
            logTask(task);
            // A faulted or cancelled fetch reaches the else branch and gives the callback null,
            // the same result as an empty node.
            if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled)
            {
                DataSnapshot snapshot = task.Result;
                // A null Value means nothing is stored at the path, so the callback gets null
                // rather than an empty collection.
                if(snapshot.Value == null)
                {
                    CDebug.log("value is null");

                    if (callback != null)
                        callback(null);

                    return;
                }

                FirebaseRankingDatas res = new FirebaseRankingDatas();
                // Each direct child snapshot is passed to add in the order the snapshot enumerates
                // them.
                foreach (var ds in snapshot.Children)
                {
                    res.add(ds);
                }

                if (callback != null)
                    callback(res);
            }
            else
            {
                if (callback != null)
                    callback(null);
            }
        });
    }

    public void setTimeStampAsync(string path, Action<bool> callback)
    {
        // ServerValue.Timestamp is a placeholder that the server replaces with its own time in
        // milliseconds since the Unix epoch.
        m_reference.Child(path).SetValueAsync(ServerValue.Timestamp).ContinueWith(task =>
        {
            logTask(task);
            // The callback gets true only when the write finished without fault or cancellation.
            if (callback != null)
                callback(task.IsCompleted && !task.IsFaulted && !task.IsCanceled ? true : false);
        });
    }

    public void setTimeStampAsync(string path, long ts, Action<bool> callback)
    {
        m_reference.Child(path).SetValueAsync(ts).ContinueWith(task =>
        {
            logTask(task);
            if (callback != null)
                callback(task.IsCompleted && !task.IsFaulted && !task.IsCanceled ? true : false);
        });
    }

    public DateTime stsToUtc(long serverTimeStamp)
    {
        DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        // Example: 1500 gives 1970-01-01 00:00:01.5 UTC.
        return dateTime.AddMilliseconds(serverTimeStamp);
    }

    public static string parseString(Dictionary<string, object> values, string key)
    {
        object value;
        if (values.TryGetValue(key, out value))
            return Convert.ToString(value);
        return string.Empty;
    }

    public static int parseInt(Dictionary<string, object> values, string key)
    {
        object value;
        // A missing key returns 0, so it can't be told apart from a stored 0. Convert.ToInt32
        // throws OverflowException on a long above 2147483647.
        if (values.TryGetValue(key, out value))
            return Convert.ToInt32(value);
        return 0;
    }

    public static string parseString(DataSnapshot snapshot, string key)
    {
        if (snapshot.HasChild(key))
            return Convert.ToString(snapshot.Child(key).Value);
        return string.Empty;
    }

    public static int parseInt(DataSnapshot snapshot, string key)
    {
        if(snapshot.HasChild(key))
            return Convert.ToInt32(snapshot.Child(key).Value);
        return 0;
    }

    /// <summary>
    /// IsFaulted and IsCanceled are checked first because those tasks also report IsCompleted.
    /// </summary>
    public void logTask(Task<DataSnapshot> task)
    {
        if (task.IsFaulted)
        {
            CDebug.logFormat("task IsFaulted, {0}", task.Exception.ToString());
        }
        else if (task.IsCanceled)
        {
            CDebug.log("task IsCanceled");
        }
        else if (task.IsCompleted)
        {
            CDebug.log("task IsCompleted");
        }
    }

    /// <summary>
    /// This non-generic overload serves the SetValueAsync tasks, which carry no snapshot.
    /// </summary>
    public void logTask(Task task)
    {
        if (task.IsFaulted)
        {
            CDebug.logFormat("task IsFaulted, {0}", task.Exception.ToString());
        }
        else if (task.IsCanceled)
        {
            CDebug.log("task IsCanceled");
        }
        else if (task.IsCompleted)
        {
            CDebug.log("task IsCompleted");
        }
    }
}
