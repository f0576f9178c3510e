/*
 * Returns converted shell icons for file names, caching one per extension so the shell is asked
 * only once for each extension. The native handle comes from ShellIconWin32, goes through the
 * caller's conversion delegate, and is destroyed afterwards. Any exception is logged as a warning,
 * and the default value of the image type is returned.
 */
namespace Novell.Collaboration.UX.Util
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class ShellIconCache<ConvertedImageType>
    {
        /// <summary>
        /// Fixed at construction, so all icons in one cache are either large or small.
        /// </summary>
        protected bool _UseLargeIcon;
        protected ConvertIconFunction _ConvertIcon;
        /// <summary>
        /// Keyed by the output of Path.GetExtension, dot included. The default comparer is
        /// case-sensitive, so ".TXT" and ".txt" are separate entries.
        /// </summary>
        protected Dictionary<string, ConvertedImageType> _IconCache = new Dictionary<string, ConvertedImageType>();
        protected static ILog _log = LogManager.GetLogger(typeof(ShellIconCache<ConvertedImageType>));

        public ShellIconCache(bool large, ConvertIconFunction convert)
        {
            this._UseLargeIcon = large;
            this._ConvertIcon = convert;
        }

        public ConvertedImageType GetShellIcon(string filename)
        {
            ConvertedImageType icon = default(ConvertedImageType);
            try
            {
                string extension = Path.GetExtension(filename);
                // GetExtension gives null only for a null name. A name with no extension yields an
                // empty string, which is looked up and cached like any other key.
                if (extension == null)
                {
                    return icon;
                }
                if (this._IconCache.ContainsKey(extension))
                {
                    icon = this._IconCache[extension];
                }
                else
                {
                    IntPtr hIcon = ShellIconWin32.GetShellIcon(filename, this._UseLargeIcon);
                    // A zero handle means the shell returned no icon; nothing is cached, so the
                    // next call asks again.
                    if (hIcon != IntPtr.Zero)
                    {
                        icon = this._ConvertIcon.Invoke(hIcon);
                        // Null results are not cached, so conversion is tried again on the next
                        // call.
                        if (icon != null)
                        {
                            this._IconCache.Add(extension, icon);
                        }
                        // The handle is freed right after conversion, so the delegate must produce
                        // an image that does not depend on it.
                        ShellIconWin32.DestroyIcon(hIcon);
                    }
                }
            }
            catch (Exception exception)
            {
                string message = string.Format("Error retrieving shell icon for \"{0}\"", filename);
                _log.Warn(message, exception);
            }
            return icon;
        }

        public bool UseLargeIcon
        {
            get
            {
                return this._UseLargeIcon;
            }
        }

        public delegate ConvertedImageType ConvertIconFunction(IntPtr hIcon);
    }
}
