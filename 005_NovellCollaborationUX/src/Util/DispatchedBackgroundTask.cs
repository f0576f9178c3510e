/*
 * Base for background jobs whose completion callback must run on the thread that owns a given
 * DispatcherObject; subclasses implement Perform.
 */
namespace Novell.Collaboration.UX.Util
{
    using System;
    using System.ComponentModel;
    using System.Windows.Threading;

    public abstract class DispatchedBackgroundTask : IBackgroundTask
    {
        private DispatcherObject _target;
        private BackgroundTaskComplete _completed;

        public DispatchedBackgroundTask(DispatcherObject target, BackgroundTaskComplete completed)
        {
            this._target = target;
            this._completed = completed;
        }

        public virtual void OnComplete(RunWorkerCompletedEventArgs e)
        {
            // Dispatcher.Invoke is synchronous, so OnComplete, and with it the queue's start of
            // the next job, waits until the callback has finished on the target's thread.
            this._target.Dispatcher.Invoke(new Action<RunWorkerCompletedEventArgs>(this._completed.Invoke), new object[] { e });
        }

        public abstract object Perform();
    }
}
