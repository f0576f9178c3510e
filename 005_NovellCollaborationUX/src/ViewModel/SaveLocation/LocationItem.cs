/*
 * Describes one entry offered as a save location: a category for grouping, a display name and
 * image, and the model Location it points at.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel.FolderTree;

namespace Novell.Collaboration.UX.ViewModel.SaveLocation
{
    using GetItemsComplete = Action<IEnumerable<LocationItem>>;

    public interface LocationItem
    {
        LocationCategory Category { get; }
        String Name { get; }
        Uri Image { get; }
        Location Location { get; }
    }
}
