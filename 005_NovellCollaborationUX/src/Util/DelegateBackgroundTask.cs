namespace Novell.Collaboration.UX.Util
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// A dispatched task whose work is a delegate, for view models that need no task state.
    /// </summary>
    public class DelegateBackgroundTask : DispatchedBackgroundTask
    {
        private Func<object> _perform;

        public DelegateBackgroundTask(Func<object> perform, DispatcherObject target, BackgroundTaskComplete completed)
            : base(target, completed)
        {
            this._perform = perform;
        }

        public override object Perform()
        {
            return this._perform();
        }
    }
}
