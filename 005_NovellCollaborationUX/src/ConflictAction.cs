/*
 * Lists four actions a caller can choose between: merge, merge and review, update, or overwrite.
 */
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel.SaveLocation;

namespace Novell.Collaboration.UX
{
    public enum ConflictAction
    {
        Merge,
        MergeAndReview,
        Update,
        Overwrite,
    }
}
