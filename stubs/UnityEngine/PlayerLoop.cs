// Stand-in for Unity's player loop (the Unity engine can't be had here): one call runs a frame, as the
// engine would: Time moves on, Start runs before a behaviour's first Update, then Update, coroutines
// and LateUpdate. Step(seconds) runs frames until that much game time has passed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<KeyValuePair<Object, float>> s_destroyLater = new List<KeyValuePair<Object, float>>();

        internal static void DestroyLater(Object obj, float time) => s_destroyLater.Add(new KeyValuePair<Object, float>(obj, time));

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (KeyValuePair<Object, float> due in s_destroyLater.Where(d => d.Value <= Time.time).ToList())
            {
                s_destroyLater.Remove(due);
                Object.Destroy(due.Key);
            }
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live.Where(b => !b.m_started))
            {
                b.m_started = true;
                b.CallIfDefined("Start");
            }
            foreach (MonoBehaviour b in Live().Where(b => b.m_started))
                b.CallIfDefined("Update");
            foreach (MonoBehaviour b in Live())
                foreach (Coroutine co in b.m_coroutines.ToList())
                    co.Step();
            foreach (MonoBehaviour b in Live().Where(b => b.m_started))
                b.CallIfDefined("LateUpdate");
        }

        public static void Step(float seconds)
        {
            float end = Time.time + seconds;
            do
                Frame();
            while (Time.time < end - 0.0001f);
        }

        // A new run, as after a restart: every object destroyed, the clock back at 0 and PlayerPrefs
        // read again from its file (for tests).
        public static void Reset()
        {
            PlayerPrefs.Forget();
            s_destroyLater.Clear();
            foreach (GameObject go in GameObject.s_scene.ToArray())
                Object.Destroy(go);
            Time.time = 0f;
            Time.frameCount = 0;
        }

        // What the engine tells every behaviour when the app is paused, resumed or closed.
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Live())
                b.CallIfDefined(message, args);
        }

        static List<MonoBehaviour> Live() => GameObject.s_scene.ToArray()
            .Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<MonoBehaviour>())
            .Where(b => b.enabled && !b.m_destroyed)
            .ToList();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; set; } = 1f / 30f;
        public static float smoothDeltaTime => deltaTime;
        public static int frameCount { get; internal set; }
    }
}
