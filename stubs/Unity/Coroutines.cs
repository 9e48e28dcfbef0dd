// Stands in for Unity: Coroutine and the yield instructions.
namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal object wait;
        internal Coroutine parent;
        internal bool done;
        internal int frame;
        internal float resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    /// <summary>
    /// Unlike Unity's, it has no isDone or progress.
    /// </summary>
    public class AsyncOperation
    {
        public int priority { get; set; }
    }
}
