namespace Novell.Collaboration.Core.Recent
{
    /// <summary>
    /// Defines read/write interface for the recent item list.
    /// </summary>
    public interface RecentActivityStore
    {
        /// <summary>
        /// Entries are kept separately for each application name.
        /// </summary>
        RecentActivity Load( string appName );
        void Store( string appName, RecentActivity activity );
    }
}
