// Stand-in for the Unity engine: MonoBehaviour with coroutines and Invoke, and the yield instructions.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>A running coroutine: it waits for the next frame, a time, or an operation.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal AsyncOperation waitFor;
        internal int steppedFrame;
        internal bool done;

        internal void Step()
        {
            steppedFrame = Time.frameCount;
            waitFor = null;
            if (!Host.Guard(() => done = !routine.MoveNext()))
                done = true;
            if (done) return;
            object current = routine.Current;
            // Only WaitForSeconds and AsyncOperation are waited on; any other yielded value, a
            // nested Coroutine included, resumes on the next frame, whereas Unity waits for a
            // yielded Coroutine to finish.
            if (current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
            else if (current is AsyncOperation op) waitFor = op;
        }

        internal bool Ready
        {
            get { return steppedFrame < Time.frameCount && Time.time >= resumeAt - 1e-5f && (waitFor == null || waitFor.isDone); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { target = this, method = methodName, at = Time.time + time });
        }
    }
}
