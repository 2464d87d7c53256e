using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Host
{
    /// <summary>
    /// The player's main thread for the services' answers: the game continues the services' tasks
    /// (ContinueWith) with callbacks that touch the screens; the host runs each command on this scheduler,
    /// so those continuations run on the main thread between frames instead of racing the player loop.
    /// </summary>
    sealed class MainThread : TaskScheduler
    {
        static readonly MainThread s_scheduler = new MainThread();
        static readonly SynchronizationContext s_context = new Context();

        readonly ConcurrentQueue<Task> _queue = new ConcurrentQueue<Task>();

        public static bool HasPending
        {
            get { return !s_scheduler._queue.IsEmpty; }
        }

        /// <summary>
        /// Runs the action as a task of the main thread, with the continuations it queues
        /// </summary>
        public static T Run<T>(Func<T> action)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(s_context);
            try
            {
                Task<T> task = Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, s_scheduler);
                RunPending();
                return task.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Runs the continuations queued so far (and those they queue)
        /// </summary>
        public static void RunPending()
        {
            Task task;
            while (s_scheduler._queue.TryDequeue(out task))
            {
                s_scheduler.TryExecuteTask(task);
                if (task.IsFaulted)
                {
                    Console.Error.WriteLine(task.Exception.GetBaseException());
                }
            }
        }

        /// <summary>
        /// The player's main-thread context, as Unity's: what the game continues on it (TaskScheduler.FromCurrentSynchronizationContext) runs on this scheduler
        /// </summary>
        sealed class Context : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state)
            {
                Task.Factory.StartNew(() => callback(state), CancellationToken.None, TaskCreationOptions.None, s_scheduler);
            }
        }

        protected override void QueueTask(Task task)
        {
            _queue.Enqueue(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return !taskWasPreviouslyQueued && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return _queue.ToArray();
        }
    }
}
