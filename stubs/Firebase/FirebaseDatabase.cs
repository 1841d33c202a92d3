// Stand-in for Firebase and its Realtime Database (a server that can't be had here): one in-memory
// tree per process, thread-safe. Values are kept as the SDK hands them back: integers as long (a
// timestamp too: ServerValue.Timestamp is the milliseconds since the Unix epoch, UTC), lists as
// List<object> of Dictionary<string, object>; setting an empty list or null removes the node. Tasks
// complete before they are returned; their continuations run on the thread pool, as the SDK's do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        // The database is in memory: there is no address to set.
        public static void SetEditorDatabaseUrl(FirebaseApp app, string url)
        {
        }
    }
}

namespace Firebase.Database
{
    public static class ServerValue
    {
        /// <summary>
        /// The SDK sends this marker for the server to replace with its own clock. Here Normalize
        /// swaps in the local machine's UTC time when the value is written.
        /// </summary>
        public static readonly object Timestamp = new object();
    }

    public class FirebaseDatabase
    {
        internal readonly Dictionary<string, object> m_root = new Dictionary<string, object>();

        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference => new DatabaseReference(this, new string[0]);

        // Drops every node (for tests).
        public void Clear()
        {
            lock (m_root)
                m_root.Clear();
        }

        internal object Get(string[] path)
        {
            object node = m_root;
            foreach (string key in path)
            {
                node = ChildOf(node, key);
                if (node == null)
                    return null;
            }
            return Copy(node);
        }

        internal void Set(string[] path, object value)
        {
            value = Normalize(value);
            // A write at the root path is dropped here, so SetValueAsync or a transaction on
            // RootReference changes nothing; the SDK replaces the whole tree.
            if (path.Length == 0)
                return;
            var parent = m_root;
            foreach (string key in path.Take(path.Length - 1))
            {
                if (!(parent.TryGetValue(key, out object next) && next is Dictionary<string, object> dict))
                    parent[key] = dict = new Dictionary<string, object>();
                parent = dict;
            }
            if (value == null)
                parent.Remove(path[path.Length - 1]);
            else
                parent[path[path.Length - 1]] = value;
        }

        internal static object ChildOf(object node, string key)
        {
            if (node is Dictionary<string, object> dict)
                return dict.TryGetValue(key, out object value) ? value : null;
            if (node is List<object> list && int.TryParse(key, out int index) && index >= 0 && index < list.Count)
                return list[index];
            return null;
        }

        static object Normalize(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case object o when ReferenceEquals(o, ServerValue.Timestamp):
                    return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                case int or long or short or byte:
                    return Convert.ToInt64(value);
                case float or double:
                    return Convert.ToDouble(value);
                case string or bool:
                    return value;
                case IDictionary<string, object> dict:
                    var copy = dict.Where(p => p.Value != null).ToDictionary(p => p.Key, p => Normalize(p.Value));
                    return copy.Count == 0 ? null : copy;
                case System.Collections.IEnumerable items:
                    var list = items.Cast<object>().Select(Normalize).ToList();
                    return list.Count == 0 ? null : list;
                default:
                    return value.ToString();
            }
        }

        internal static object Copy(object node) => node switch
        {
            Dictionary<string, object> dict => dict.ToDictionary(p => p.Key, p => Copy(p.Value)),
            List<object> list => list.Select(Copy).ToList(),
            _ => node,
        };
    }

    public class DatabaseReference
    {
        readonly FirebaseDatabase m_database;
        readonly string[] m_path;

        internal DatabaseReference(FirebaseDatabase database, string[] path)
        {
            m_database = database;
            m_path = path;
        }

        public string Key => m_path.LastOrDefault();

        public DatabaseReference Child(string path) =>
            new DatabaseReference(m_database, m_path.Concat(path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());

        public Task<DataSnapshot> GetValueAsync()
        {
            lock (m_database.m_root)
                return Task.FromResult(new DataSnapshot(Key, m_database.Get(m_path)));
        }

        public Task SetValueAsync(object value)
        {
            lock (m_database.m_root)
                m_database.Set(m_path, value);
            return Task.CompletedTask;
        }

        // The handler runs at once, under the tree's lock; Success stores the data's value, Abort
        // writes nothing.
        public Task<DataSnapshot> RunTransaction(Func<MutableData, TransactionResult> transaction)
        {
            lock (m_database.m_root)
            {
                var data = new MutableData(m_database.Get(m_path));
                TransactionResult result = transaction(data);
                if (result.IsSuccess)
                    m_database.Set(m_path, data.Value);
                return Task.FromResult(new DataSnapshot(Key, m_database.Get(m_path)));
            }
        }
    }

    public class DataSnapshot
    {
        internal DataSnapshot(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public object Value { get; }

        public long ChildrenCount => Children.Count();

        public IEnumerable<DataSnapshot> Children => Value switch
        {
            Dictionary<string, object> dict => dict.Select(p => new DataSnapshot(p.Key, p.Value)).ToList(),
            List<object> list => list.Select((v, i) => new DataSnapshot(i.ToString(), v)).ToList(),
            _ => new List<DataSnapshot>(),
        };

        public bool HasChild(string key) => FirebaseDatabase.ChildOf(Value, key) != null;

        public DataSnapshot Child(string key) => new DataSnapshot(key, FirebaseDatabase.ChildOf(Value, key));
    }

    public class MutableData
    {
        internal MutableData(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public long ChildrenCount => Value is Dictionary<string, object> dict ? dict.Count : Value is List<object> list ? list.Count : 0;
    }

    public class TransactionResult
    {
        internal bool IsSuccess { get; private set; }

        /// <summary>
        /// The data argument is ignored; what gets stored is the Value of the MutableData handed to
        /// the handler. The SDK commits the data passed to Success.
        /// </summary>
        public static TransactionResult Success(MutableData data) => new TransactionResult { IsSuccess = true };

        public static TransactionResult Abort() => new TransactionResult();
    }
}
