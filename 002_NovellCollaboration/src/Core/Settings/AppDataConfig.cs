using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using Novell.Collaboration.Core.Files;
using log4net;

namespace Novell.Collaboration.Core.Settings
{
  internal static class AppDataConfig
  {
    private static ILog _log = LogManager.GetLogger(typeof(AppDataConfig));

    /// <summary>
    /// Synchronization lock to guarantee thread safety
    /// </summary>
    private static object _lock = new object();
    
    /// <summary>
    /// The singleton instance of the XmlConfigDocument
    /// </summary>
    private static XmlConfigDocument _config = null;

    /// <summary>
    /// Returns the path to the config XML file
    /// </summary>
    public static string ConfigPath
    {
      get
      {
        // settings.xml lives in the application data folder shared with the upload snapshots.
        return Path.Combine(AppFiles.Data, "settings.xml");
      }
    }
  
    /// <summary>
    /// Returns the system configuration
    /// </summary>
    public static IConfig Config 
    {
      get
      {
        return XmlConfig;
      }
    }

    /// <summary>
    /// Accesses a configuration section
    /// </summary>
    /// <param name="group">Configuration group</param>
    /// <param name="key">Configuration key</param>
    /// <returns></returns>
    public static IConfigSection Section(string group, string key)
    {
      return Config.Section(group, key);
    }

    /// <summary>
    /// Saves the configuration to disk
    /// </summary>
    public static void Save()
    {
      lock (_lock)
      {
        WriteConfig();
      }
    }

    /// <summary>
    /// Returns a reference to the singleton instance of the associated XmlConfigDocument
    /// </summary>
    private static XmlConfigDocument XmlConfig
    {
      get 
      {
        // Only the first read is under the lock; the returned document then relies on its
        // concurrent dictionaries for thread safety.
        lock (_lock)
        {
          if (_config == null)
            _config = ReadConfig();
        }

        return _config;
      }
    }
    
    /// <summary>
    /// Read (deserialize) the configuration from disk
    /// </summary>
    /// <returns></returns>
    private static XmlConfigDocument ReadConfig()
    {
      XmlConfigDocument config = null;

      var configPath = ConfigPath;
      // A missing or unreadable file gives an empty configuration instead of failing, so a corrupt
      // file gets overwritten on the next save.
      if (File.Exists(configPath))
      {
        try
        {
          var reader = new XmlSerializer(typeof(XmlConfigDocument));
          using (var stream = File.OpenRead(configPath))
          {
            config = (XmlConfigDocument)reader.Deserialize(stream);
          }

        }
        catch (Exception e)
        {
          _log.Error("Error reading settings at: " + configPath, e);
        }
      }

      if (config == null)
        config = new XmlConfigDocument();

      return config;
    }

    /// <summary>
    /// Writes (serializes) the configuration to disk
    /// </summary>
    /// <returns></returns>
    private static void WriteConfig()
    {
      var configPath = ConfigPath;

      try
      {
        var dir = Path.GetDirectoryName(configPath);
        // The data folder may not exist on first run.
        if (!Directory.Exists(dir))
          Directory.CreateDirectory(dir);

        // FileMode.Create truncates the old file first, so a failed serialise can leave it partial
        // or empty; errors are only logged.
        using (Stream stream = new FileStream(configPath, FileMode.Create))
        {
            var writer = new XmlSerializer(typeof(XmlConfigDocument));
            // This goes through XmlConfig rather than _config, so saving before any read loads the
            // file first instead of writing nothing.
            writer.Serialize(stream, XmlConfig);
        }
      } catch (Exception e)
      {
        _log.Error("Error writing settings to " + configPath, e);
      }
    }

  }
}
