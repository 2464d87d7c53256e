// Stand-in for Unity's MonoBehaviour (UnityEngine): script messages by name, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Every live MonoBehaviour, in creation order (the player loop walks it).
        internal static readonly List<MonoBehaviour> s_All = new List<MonoBehaviour>();

        // Runs the routine at once up to its first yield; the player loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            PlayerLoop.s_Coroutines.Add(c);
            c.Step(false);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this) routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in PlayerLoop.s_Coroutines.ToArray())
                if (c.m_Owner == this && c.m_Routine == routine) c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in PlayerLoop.s_Coroutines.ToArray())
                if (c.m_Owner == this) c.Stop();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // A yield instruction that waits while keepWaiting is true (Unity drives it as an IEnumerator).
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { None, NextFrame, Seconds, EndOfFrame, Routine, Operation }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        Wait m_Wait;
        int m_WaitFrame;
        float m_WaitTime;
        Coroutine m_WaitRoutine;
        AsyncOperation m_WaitOperation;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Stack.Clear();
            PlayerLoop.s_Coroutines.Remove(this);
        }

        internal bool IsReady(bool endOfFrame)
        {
            switch (m_Wait)
            {
                case Wait.NextFrame: return !endOfFrame && Time.frameCount > m_WaitFrame;
                case Wait.Seconds: return !endOfFrame && Time.time >= m_WaitTime;
                case Wait.EndOfFrame: return endOfFrame && Time.frameCount > m_WaitFrame;
                case Wait.Routine: return m_WaitRoutine.m_Done;
                case Wait.Operation: return m_WaitOperation.isDone;
                default: return !endOfFrame;
            }
        }

        // Advances the routine until it yields something to wait for, or ends.
        internal void Step(bool endOfFrame)
        {
            m_Wait = Wait.None;
            while (!m_Done)
            {
                if (m_Stack.Count == 0) { Stop(); return; }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (m_Done) return;
                if (!more) { m_Stack.Pop(); continue; }
                object y = top.Current;
                switch (y)
                {
                    case WaitForSeconds w:
                        m_Wait = Wait.Seconds; m_WaitTime = Time.time + w.m_Seconds; return;
                    case WaitForEndOfFrame _:
                        m_Wait = Wait.EndOfFrame; m_WaitFrame = endOfFrame ? Time.frameCount : Time.frameCount - 1; return;
                    case Coroutine c:
                        if (c.m_Done) continue;
                        m_Wait = Wait.Routine; m_WaitRoutine = c; return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        m_Wait = Wait.Operation; m_WaitOperation = op; return;
                    case IEnumerator nested:
                        m_Stack.Push(nested); continue;
                    default:
                        m_Wait = Wait.NextFrame; m_WaitFrame = Time.frameCount; return;
                }
            }
        }
    }
}
