// Stand-in for the browser plug-in runtime (a host), System.Windows.Threading: one queue of work, run on the caller's
// thread.
namespace System.Windows.Threading {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Runs the app's work one item at a time.
    /// </summary>
    public sealed class Dispatcher {

        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Queues work that runs after the work running now has returned.
        /// </summary>
        public void BeginInvoke(Action work) {
            this.queue.Enqueue(work);
        }

        /// <summary>
        /// The host's side: runs the work, then all that it queued. An exception that escapes raises the app's
        /// UnhandledException, and is thrown on when no handler marks it handled.
        /// </summary>
        public void Run(Action work) {
            this.queue.Enqueue(work);
            while (this.queue.Count > 0) {
                try {
                    this.queue.Dequeue()();
                }
                catch (Exception exception) {
                    if (Application.Current == null || !Application.Current.RaiseUnhandledException(exception)) {
                        throw;
                    }
                }
            }
        }
    }
}
