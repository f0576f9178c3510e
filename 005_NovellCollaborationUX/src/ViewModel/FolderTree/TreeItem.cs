/*
 * Describes one node of a folder tree: its identity through FolderId and Location, its display
 * name, tooltip and image, a settable expansion flag, and its child nodes.
 */
using System;
using System.Collections.Generic;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using System.Windows;
using Novell.Collaboration.UX.ViewModel.SaveLocation;


namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
    public interface TreeItem
    {
        String FolderId { get; }
        Location Location { get; }
        String Name { get; }
        String ToolTip { get; }
        Uri Image { get; }
        bool IsExpanded { get; set; }
        ICollection<TreeItem> Children { get; }
    }
}
