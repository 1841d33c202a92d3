// Stand-in for Unity's coroutines (the Unity engine can't be had here): Coroutine, YieldInstruction,
// WaitForSeconds and CustomYieldInstruction, stepped once a frame by PlayerLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour m_owner;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        float m_wakeTime = -1f;
        Coroutine m_waitFor;

        internal bool done { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) => m_stack.Contains(routine);

        internal void Stop()
        {
            done = true;
            m_owner.m_coroutines.Remove(this);
        }

        // Runs the routine on to its next wait; nested routines run at once, as in Unity.
        internal void Step()
        {
            if (done)
                return;
            if (m_owner.m_destroyed || !m_owner.gameObject.activeInHierarchy)
            {
                Stop();
                return;
            }
            if (m_wakeTime >= 0f && Time.time < m_wakeTime)
                return;
            if (m_waitFor != null && !m_waitFor.done)
                return;
            m_wakeTime = -1f;
            m_waitFor = null;
            while (!done && m_stack.Count > 0)
            {
                IEnumerator top = m_stack.Peek();
                if (top is CustomYieldInstruction custom)
                {
                    if (custom.keepWaiting)
                        return;
                    m_stack.Pop();
                    continue;
                }
                if (!top.MoveNext())
                {
                    m_stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is WaitForSeconds wait)
                {
                    m_wakeTime = Time.time + wait.m_seconds;
                    return;
                }
                if (current is Coroutine other)
                {
                    m_waitFor = other;
                    return;
                }
                if (current is IEnumerator nested)
                {
                    m_stack.Push(nested);
                    continue;
                }
                // Any other yielded value, WaitForEndOfFrame and an AsyncOperation included, only
                // resumes the routine on the next frame in this stub; Unity resumes after
                // WaitForEndOfFrame at the end of the same frame and holds the routine until an
                // AsyncOperation is done.
                return;
            }
            if (m_stack.Count == 0)
                Stop();
        }
    }
}
