using System;
using System.Windows;
using System.Configuration;
using System.ComponentModel;
using log4net;

namespace Novell.Collaboration.UX.Util
{
  /// <summary>
  /// Adds smarts to WPF windows for saving and restoring a windows size and location
  /// </summary>
  public class WindowSettings
  {
    #region Logging
    static private ILog _log = LogManager.GetLogger(typeof(WindowSettings));
    #endregion
    #region Static Attached Properties
    /// <summary>
    /// Setting a non-blank Key on a Window attaches a WindowSettings instance; the window's event
    /// handlers keep it alive.
    /// </summary>
    public static DependencyProperty KeyProperty = 
      DependencyProperty.RegisterAttached("Key",typeof(string),
      typeof(WindowSettings), 
      new PropertyMetadata("", new PropertyChangedCallback(OnKeyChanged)));

    public static DependencyProperty RestrictResizeProperty = DependencyProperty.RegisterAttached("RestrictResize", typeof(SizeToContent), typeof(WindowSettings), new PropertyMetadata(SizeToContent.Manual));

    /// <summary>
    /// The custom settings provider must be initialised before any Settings instance is created.
    /// </summary>
    static WindowSettings()
    {
      Novell.Collaboration.Core.Settings.AppDataSettingsProvider.Init();
    }

    private static void OnKeyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      Window window = obj as Window;

      // Track the pair of window and restore id pair.  
      if ( window != null && e.NewValue != null )
      {
        // Blank or whitespace keys are ignored, so no settings store is created for them.
        if ( ((string)e.NewValue).Trim().Length > 0 )
        {
          new WindowSettings(window, e.NewValue as string);
        }
      }

    }

    public static string GetKey(DependencyObject obj)
    {
      return obj.GetValue(KeyProperty) as string;
    }

    public static void SetKey(DependencyObject obj, string value)
    {
      obj.SetValue(KeyProperty, value);
    }

    public static SizeToContent GetRestrictResize(DependencyObject obj)
    {
      return (SizeToContent)obj.GetValue(RestrictResizeProperty);
    }

    public static void SetRestrictResize(DependencyObject obj, SizeToContent value)
    {
      obj.SetValue(RestrictResizeProperty, value);
    }

    #endregion

    /// <summary>
    /// Construct an object for the specified window and store the id
    /// </summary>
    /// <param name="key">the id for this window in the settings store</param>
    public WindowSettings(Window window, string key)
    {
      _window = window;
      _window.Closing += new CancelEventHandler(OnClosing);
      _window.Loaded += new RoutedEventHandler(OnLoaded);
      // The key becomes the settings key, so two windows sharing a key share one saved location.
      _settings = new Settings(key);
      // Restoring in the constructor, before Loaded, lets the saved size apply before first
      // layout.
      RestoreSettings();
    }

    /// <summary>
    /// Locks the restricted dimension to its rendered size, so the user cannot resize that axis.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      SizeToContent r = WindowSettings.GetRestrictResize(_window);
      if ( r == SizeToContent.Width )
        _window.MinWidth = _window.MaxWidth = _window.RenderSize.Width;     
      if ( r == SizeToContent.Height )
        _window.MinHeight = _window.MaxHeight = _window.RenderSize.Height;
    }

    private void RestoreSettings()
    {
      try
      {
        _settings.Reload();
        // We don't save & restore startuplocation manual because the saved coordinates are for
        // a parent window center and there is no way to specify that the new window should be
        // located relative to a parent.
        var r = _settings.Location;
        // Rect.Empty means nothing was saved yet; the window keeps its XAML size and position.
        if ( r != System.Windows.Rect.Empty )
        {
          // Position is restored only for manually placed windows; centred windows keep their
          // startup placement.
          if ( _window.WindowStartupLocation == WindowStartupLocation.Manual )
          {
            _window.Left = r.Left;
            _window.Top = r.Top;
          }
          // Dimensions sized to content are not overwritten, so content sizing still wins on that
          // axis.
          if ( _window.SizeToContent != SizeToContent.Width )
            _window.Width = r.Width;
          if ( _window.SizeToContent != SizeToContent.Height )
            _window.Height = r.Height;
        }
      }
      catch ( Exception e )
      {
        // Failure is logged and the window opens with its defaults.
        _log.Error("Unable to load window settings", e);
      }
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
      try
      {
        // RestoreBounds is the normal-state bounds, so a maximised or minimised window saves its
        // normal size.
        _settings.Location = _window.RestoreBounds;
        _settings.Save();
      }
      catch (Exception ex)
      {
        _log.Warn("Unable to save window settings", ex);
      }
    }

    protected Window _window;
    protected Settings _settings;

    [SettingsProvider(typeof(Novell.Collaboration.Core.Settings.AppDataSettingsProvider))]
    protected class Settings : ApplicationSettingsBase
    {
      public Settings(string windowId)
        : base(windowId)
      {
      }

      [UserScopedSettingAttribute()]
      [DefaultSettingValue("Empty")]
      public System.Windows.Rect Location
      {
        get
        {
          // Nothing saved yet gives the default, Rect.Empty; a null value returns Rect.Empty too
          // rather than failing the unboxing cast.
          if (this["Location"] == null)
            return System.Windows.Rect.Empty;
          return (System.Windows.Rect)this["Location"];
        }
        set
        {
          this["Location"] = value;
        }
      }
    }
  }
}
