using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Serialization;

namespace Novell.Collaboration.Core.Settings
{
  /// <summary>
  /// Wrapper object to allow storage of null values in the dictionary
  /// </summary>
  public class XmlConfigSetting
  {
    /// <summary>
    /// Stored as an XML attribute, so names must be non-null to act as dictionary keys on load.
    /// </summary>
    [XmlAttribute("name")]
    public string Name;

    /// <summary>
    /// Typed as object, so XmlSerializer can only handle values of types it knows about, mainly
    /// primitives and strings.
    /// </summary>
    [XmlElement("value")]
    public object Value; 
  }

  /// <summary>
  /// Group of configuration settings.  Implements @see IConfigSection
  /// </summary>
  public class XmlConfigSection : IConfigSection
  {
    /// <summary>
    /// Backing dictionary object for the configuration settings
    /// </summary>
    protected ConcurrentDictionary<string, XmlConfigSetting> _settings = new ConcurrentDictionary<string, XmlConfigSetting>();

    /// <summary>
    /// Configuration Group (xml attribute)
    /// </summary>
    [XmlAttribute("group")]
    public string Group { get; set; }

    /// <summary>
    /// Configuration Key (xml attribute)
    /// </summary>
    [XmlAttribute("key")]
    public string Key { get; set; }

    /// <summary>
    /// Settings contained in this section (array of @see XmlConfigSetting).
    /// (xml element)
    /// </summary>
    [XmlElement("setting")]
    public XmlConfigSetting[] Settings
    {
      // Built as a fresh array on each read, so changing the array does nothing to the section.
      get
      {
        return _settings.Values.ToArray();
      }
      set
      {
        // A later entry with the same name replaces an earlier one, and a null array throws.
        foreach (var setting in value)
          _settings.AddOrUpdate(setting.Name, setting, (a, b) => { return setting; });
      }

    }

    #region IConfigSection implementation

    /// <summary>
    /// Returns a configuration value from the dictionary
    /// </summary>
    /// <param name="name">name of the configuration setting</param>
    /// <param name="value">value of the configration type</param>
    /// <returns>true if the configuration section exists and contains the configuration value;
    /// otherwise false</returns>
    public bool GetValue(string name, out object value)
    {
      bool result = false;

      XmlConfigSetting setting;
      result = _settings.TryGetValue(name, out setting);

      // A stored null value still returns true, which is why the setting is wrapped rather than
      // storing the value directly.
      value = (result) ? setting.Value : null;

      return result;
    }

    /// <summary>
    /// Sets a configruation value in the dictionary
    /// </summary>
    /// <param name="name">name of the configuration setting</param>
    /// <param name="value">value of the configuration settting</param>
    public void SetValue(string name, object value)
    {
      // Creates the setting on first use; the value itself is set without a lock, so the last
      // writer wins.
      var setting = _settings.GetOrAdd(name, (key) =>
      {
        return new XmlConfigSetting() { Name = key };
      });

      setting.Value = value;
    }

    # endregion
  }
}
