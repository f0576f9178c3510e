using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Serialization;

namespace Novell.Collaboration.Core.Settings
{
  /// <summary>
  /// XML based configuration object.  Organized in groups and keys.
  /// Used to read/write configurations to disk in XML, but usuable
  /// regardless of the backend
  /// </summary>
  [XmlRoot("config")]
  public class XmlConfigDocument : IConfig
  {
    /// <summary>
    /// Configuration sections organized by a hash key
    /// </summary>
    protected ConcurrentDictionary<string, XmlConfigSection> _sections = new ConcurrentDictionary<string, XmlConfigSection>();

    /// <summary>
    /// Array of configuration sections (xml elements)
    /// </summary>
    [XmlElement("section")]
    public XmlConfigSection[] Sections
    {
      get
      {
        return _sections.Values.ToArray();
      }
      set
      {
        // Sections with the same group and key merge by replacement, so the last one in the file
        // wins.
        foreach (var section in value)
          _sections.AddOrUpdate(HashKey(section), section, (k, v) => { return section; });
      }
    }

    /// <summary>
    /// Returns the hash key for the writing/lookup of sections
    /// </summary>
    /// <param name="section">section to calculate the hashkey for</param>
    /// <returns>string hash key</returns>
    private string HashKey(XmlConfigSection section)
    {
      return HashKey(section.Group, section.Key);
    }

    /// <summary>
    /// Returns the hash key for the writing/lookup of sections
    /// </summary>
    /// <param name="group">configuration section group</param>
    /// <param name="key">configuration section key</param>
    /// <returns>string hash key</returns>
    private string HashKey(string group, string key)
    {
      // Joined with a colon, so a group or key that contains a colon can collide, as "a:b" + "c"
      // with "a" + "b:c".
      return group + ":" + key;
    }

    #region IConfig implementation
    
    /// <summary>
    /// Accesses configuration settings
    /// </summary>
    /// <param name="group">Configuration group</param>
    /// <param name="key">Configuration key</param>
    /// <returns>Configuration section (IConfigSection)</returns>
    public IConfigSection Section(string group, string key)
    {
      // Never returns null; asking for a section creates it, and it is saved with the document
      // later.
      return _sections.GetOrAdd(HashKey(group, key), (k) =>
      {
        return new XmlConfigSection() { Group = group, Key = key };
      });
    }

    # endregion
  }
}
