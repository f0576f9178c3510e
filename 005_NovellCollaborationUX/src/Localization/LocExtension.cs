using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using Novell.Collaboration.UX.Properties;
using System.Threading;
using System.Globalization;

namespace Novell.Collaboration.UX.Localization
{
	/// <summary>
	/// Provides localization lookup (with optional tag replacement) for any
	/// property.
	/// </summary>
	[MarkupExtensionReturnType(typeof (string)), ContentProperty("Key")]
	public class LocExtension : MarkupExtension
	{
		public LocExtension() : base()
		{ }

		/// <summary>
		/// Create a new instance of LocExtension.
		/// </summary>
		/// <param name="key">Local identifier for the localized string.</param>
		public LocExtension(string key) : base()
		{
			Key = key;
		}

		/// <summary>
		/// Local identifier for the localized string.
		/// </summary>
		public string Key { get; set; }

		/// <summary>
		/// Yields the localized value for the given key.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			string locValue = null;

			// "LANG" returns an XmlLanguage for the current UI culture, for binding xml:lang, not
			// a string.
			if ( Key == "LANG" )
			{
				CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
				return XmlLanguage.GetLanguage( ci.IetfLanguageTag );
			}

			try
			{
				// Lookup failures are swallowed, so a bad key shows as empty text rather than
				// breaking markup loading.
				locValue = Resources.ResourceManager.GetString(Key);
			}
			catch (Exception)
			{ }

			// A missing resource yields an empty string, never null.
			if ( null == locValue )
			{
				locValue = "";
			}

			return locValue;
		}
	}
}
