/*
 * Base for serializable records whose creation, change marking and lookup all go through one
 * shared VirtualDBManager instance, keyed by dbKey.
 */
using System;

[Serializable]
public class VirtualDB
{
    public VirtualDB() { }

    public virtual string dbKey => string.Empty;

    public virtual void loadDone()
    {
    }

    public static void create<T>(T db) where T : VirtualDB
    {
        SA_NonMonoSingleton<VirtualDBManager>.Instance.createDB(db);
    }

    public static void update<T>(T db) where T : VirtualDB
    {
        // Only the key is passed, so the manager learns which record changed, not its contents.
        SA_NonMonoSingleton<VirtualDBManager>.Instance.addUpdateDB(db.dbKey);
    }

    public static T get<T>(string key) where T : VirtualDB
    {
        return SA_NonMonoSingleton<VirtualDBManager>.Instance.getDB<T>(key);
    }
}
