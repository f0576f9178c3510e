/*
 * Runs submitted IBackgroundTask jobs one after another on a single BackgroundWorker, created on
 * the first Run. A job submitted while the worker is busy, or while others are waiting, joins a
 * first-in first-out queue. Perform runs on the worker thread with any exception captured. The
 * job's OnComplete then receives its result or error from the completion handler, which afterwards
 * starts the next queued job.
 */
namespace Novell.Collaboration.UX.Util
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class BackgroundTaskQueue
    {
        private BackgroundWorker _worker;
        private Queue<BackgroundTask> _tasks;

        /// <summary>
        /// Catching here means the worker never reports an error itself. e.Result always carries
        /// the wrapper with either Result or Error filled, and the completion handler relies on
        /// that.
        /// </summary>
        private void BackgroundTaskAsync(object sender, DoWorkEventArgs e)
        {
            BackgroundTask argument = e.Argument as BackgroundTask;
            try
            {
                argument.Result = argument.Task.Perform();
            }
            catch (Exception exception)
            {
                argument.Error = exception;
            }
            e.Result = argument;
        }

        private void OnBackgroundTaskComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result, error and the worker's cancelled flag are repackaged so the job sees its own
            // outcome.
            BackgroundTask result = e.Result as BackgroundTask;
            // The next task starts only after the current one's completion callback has returned,
            // unless that callback already started one.
            result.Task.OnComplete(new RunWorkerCompletedEventArgs(result.Result, result.Error, e.Cancelled));
            if ((this._tasks != null) && (this._tasks.Count > 0) && !this._worker.IsBusy)
            {
                this._worker.RunWorkerAsync(this._tasks.Dequeue());
            }
        }

        public void Run(IBackgroundTask callertask)
        {
            BackgroundTask argument = new BackgroundTask {
                Task = callertask
            };
            if (this._worker == null)
            {
                // Handlers are attached once, so every job runs through the same two methods.
                this._worker = new BackgroundWorker();
                this._worker.DoWork += new DoWorkEventHandler(this.BackgroundTaskAsync);
                this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBackgroundTaskComplete);
            }
            // IsBusy is already false inside a completion callback, so a task submitted there
            // starts at once only when none are waiting; otherwise it queues behind them.
            if (!this._worker.IsBusy && ((this._tasks == null) || (this._tasks.Count == 0)))
            {
                this._worker.RunWorkerAsync(argument);
            }
            else
            {
                if (this._tasks == null)
                {
                    this._tasks = new Queue<BackgroundTask>();
                }
                this._tasks.Enqueue(argument);
            }
        }

        /// <summary>
        /// Carries a job and its outcome from the worker thread to the completion handler.
        /// </summary>
        private class BackgroundTask
        {
            public IBackgroundTask Task;
            public Exception Error;
            public object Result;
        }
    }
}
