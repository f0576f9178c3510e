/*
 * Wraps a PendingUpload for display, passing its key, the document filename and version, and the
 * last-modified time straight through on each read, and adds an IsSaving flag. IsSaving is a
 * dependency property defaulting to false, so bindings see its changes; the other values raise no
 * change notices.
 */
using System;
using System.Windows;

using Novell.Collaboration.Core.Files;

namespace Novell.Collaboration.UX.ViewModel
{
  public class PendingUploadViewModel : DependencyObject
  {
    public static DependencyProperty IsSavingProperty = DependencyProperty.Register(
      "IsSaving",
      typeof(bool),
      typeof(PendingUploadViewModel),
      new PropertyMetadata(false));

    public PendingUploadViewModel(PendingUpload pending)
    {
      _pending = pending;
    }
    
    public PendingUpload Upload { get { return _pending; } }
    
    public string Key { get { return _pending.Key; } }
    
    public string Filename { get { return _pending.Document.Filename; } }
    
    public string Version { get { return _pending.Document.Version; } }

    public DateTime Modified { get { return _pending.LastModified; } }
    
    public bool IsSaving
    {
      get { return (bool) GetValue(IsSavingProperty); }
      set { SetValue(IsSavingProperty, value); }
    }

    private PendingUpload _pending;
  }
}
