// Stand-in for Unity's main-thread synchronization: frames run as tasks on this scheduler, so a ContinueWith made by
// game code during a frame queues its continuation here, and the driver runs it on the main thread.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class EngineScheduler : TaskScheduler
    {
        readonly Queue<Task> queue = new Queue<Task>();
        int engineThread = -1;

        protected override void QueueTask(Task task)
        {
            lock (queue) queue.Enqueue(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return Thread.CurrentThread.ManagedThreadId == engineThread && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (queue) return queue.ToArray();
        }

        /// <summary>Runs body on the calling thread as a task of this scheduler (TaskScheduler.Current is this during it).</summary>
        internal void Run(System.Action body)
        {
            engineThread = Thread.CurrentThread.ManagedThreadId;
            var task = new Task(body);
            task.RunSynchronously(this);
            if (task.IsFaulted) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(task.Exception.InnerException).Throw();
        }

        /// <summary>Runs every queued task, including those queued while draining.</summary>
        internal void Drain()
        {
            engineThread = Thread.CurrentThread.ManagedThreadId;
            while (true)
            {
                Task next;
                lock (queue)
                {
                    if (queue.Count == 0) return;
                    next = queue.Dequeue();
                }
                TryExecuteTask(next);
            }
        }
    }
}
