using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Novell.Collaboration.OfficeAddin.Localization
{
    /*
     * MarkupExtension (markup extension)
     *
     * This extension provides XAML access to localized strings. It uses the ResourceManager and
     * language-specific resx files to determine the replacement string for the given key.
     */
    [MarkupExtensionReturnType(typeof(string)), ContentProperty("Key"), ComVisible(false)]
    public class LocExtension : MarkupExtension
    {

        public LocExtension()
        {
        }

        public LocExtension(string key)
        {
            Key = key;
        }

        #region Properties

        /// <summary>
        /// Public access to the message key
        /// </summary>
        public string Key { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the localized string for Key and never returns null: a lookup that throws or
        /// finds nothing yields an empty string, so bindings get no null.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string localized = null;
            try
            {
                // Uses the resource manager's current UI culture and falls back to the neutral
                // resources.
                localized = Properties.Resources.ResourceManager.GetString(Key);
            }
            catch (Exception)
            {
            }
            if (localized == null)
                localized = "";
            return localized;
        }
        #endregion
    }
}
