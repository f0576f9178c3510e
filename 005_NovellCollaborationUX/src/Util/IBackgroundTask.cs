/*
 * Defines a unit of background work: Perform produces a result object, and OnComplete receives the
 * completion arguments, whose shape the BackgroundTaskComplete delegate shares.
 */
using System;
using System.ComponentModel;


namespace Novell.Collaboration.UX.Util
{
    public delegate void BackgroundTaskComplete(RunWorkerCompletedEventArgs e);

    public interface IBackgroundTask
    {
        Object Perform();
        void OnComplete(RunWorkerCompletedEventArgs e);
    }
}
