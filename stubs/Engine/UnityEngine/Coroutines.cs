// Stand-in for UnityEngine's yield instructions (engine not rebuilt): Coroutine, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction, AsyncOperation.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal Coroutine parent;      // the coroutine waiting for this one
        internal WaitKind kind;
        internal double until;
        internal object waitObj;
        internal int yieldFrame;

        internal Coroutine() { }
    }

    internal enum WaitKind { NextFrame, Seconds, EndOfFrame, Child, Condition }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Every operation here reports done with progress 1 unless set internally, and
        /// allowSceneActivation changes nothing; in Unity progress rises over time and holds at 0.9
        /// while allowSceneActivation is false.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public float progress { get { return isDone ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
