/*
 * Stores .NET application settings in a per-user config store, with one section for each pair of
 * group name and settings key taken from the settings context. Reads return the stored serialized
 * value for each requested property, or its default when the section lacks it. Writes copy every
 * serialized value into the section, then save the whole store once.
 */
using System.Configuration;
using System.Collections.Specialized;
using System.Xml.Serialization;

using System.IO;

using Novell.Collaboration.Core.Files;

namespace Novell.Collaboration.Core.Settings
{
	public class AppDataSettingsProvider : SettingsProvider
	{
		protected string _appName;

		/// <summary>
		/// Serializes an empty XmlConfigDocument into a memory stream that is then thrown away, so
		/// nothing is written anywhere.
		/// </summary>
		public static void Init() {
			using (Stream s = new MemoryStream()) {
				var d = new XmlSerializer(typeof(XmlConfigDocument));
				d.Serialize(s, new XmlConfigDocument());
			}
		}

		public override string ApplicationName {
			get {
				// On the first get, the name is taken from AppFiles.AppName, unless the setter has
				// already assigned one.
				if (_appName == null) {
					_appName = AppFiles.AppName;
				}
				return _appName;
			}
			set { _appName = value; }
		}

		public override void Initialize(string name, NameValueCollection config)
		{
			// The base gets ApplicationName, not the name passed in.
			base.Initialize (ApplicationName, config);
		}

		IConfigSection SectionForContext(SettingsContext context) {
			string groupName;
			// A missing key falls back to "Default". For example, a context with only GroupName
			// "Ui" maps to section ("Ui", "Default").
			if (context.ContainsKey("GroupName")) {
				groupName = context["GroupName"] as string;
			} else {
				groupName = "Default";
			}

			string settingsKey;
			if (context.ContainsKey("SettingsKey")) {
				settingsKey = context["SettingsKey"] as string;
			} else {
				settingsKey = "Default";
			}

			return AppDataConfig.Section(groupName, settingsKey);
		}

		//gets one or more config properties
		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
		{
			SettingsPropertyValueCollection store = new SettingsPropertyValueCollection();

			IConfigSection section = SectionForContext(context);

			SettingsPropertyValue item;
			foreach (SettingsProperty x in collection) {
				item = new SettingsPropertyValue(x);
				// Freshly loaded values start out unchanged.
				item.IsDirty = false;

				object value = null;
				if (section.GetValue(x.Name, out value)) {
					item.SerializedValue = value;
				} else {
					// The default is serialized text too, deserialized to the property's type.
					item.SerializedValue = x.DefaultValue;
				}
				store.Add(item);
			}
			return store;
		}

		//saves the settings
		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
		{
			IConfigSection dict = SectionForContext(context);

			foreach (SettingsPropertyValue item in collection) {
				dict.SetValue(item.Name, item.SerializedValue);
			}

			// Runs after all values are set.
			AppDataConfig.Save();
		}
	}
}
