/*
 * Maps a DocumentBrief or a file name string to a shell icon image through a ShellIconCache, which
 * is handed ConvertIcon to turn an icon handle into a WPF ImageSource. Any other value, or a null
 * or empty name, yields the relative path of a fallback image instead.
 */
using System;
using System.Windows.Data;
using Novell.Collaboration.Model;
using System.Security.Permissions;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows;
using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.UX.Converters
{
  public class DocumentToIcon : IValueConverter
  {
    private static ImageSource ConvertIcon(IntPtr hIcon)
    {
      var src = Imaging.CreateBitmapSourceFromHIcon(hIcon, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
      return src;
    }
    public bool UseLargeIcon {
      get { return _IconCache.UseLargeIcon; }
      set {
        // A new cache is built only when the size actually changes, so setting the same value
        // keeps the current cache and whatever it holds.
        if ( _IconCache.UseLargeIcon != value )
          _IconCache = new ShellIconCache<ImageSource>(value, ConvertIcon);
      } }

    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // This fallback is a string, not an ImageSource, and is returned as is for null,
      // unrecognised types and empty names.
      object icon = "Images/document.png";
      string file = null;
      if ( value is Novell.Collaboration.Model.DocumentBrief )
      {
        var doc = (Novell.Collaboration.Model.DocumentBrief)value;
        file = doc.Filename;
      }
      else if ( value is string )
      {
        file = value as string;
      }
      if ( file != null && file.Length > 0 )
      {
        icon = _IconCache.GetShellIcon(file);
      }
      return icon;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }

    #endregion

    /// <summary>
    /// Created with false, so small icons are used until UseLargeIcon is set.
    /// </summary>
    protected ShellIconCache<ImageSource> _IconCache = new ShellIconCache<ImageSource>(false, ConvertIcon);
  }
}
