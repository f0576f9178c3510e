/*
 * Resolves per-application folders from an application name that defaults to the executing
 * assembly's name, and copies streams in fixed-size chunks.
 */
namespace Novell.Collaboration.Core.Files
{
    using System.IO;
    using System.Reflection;
    using System;

    public static class AppFiles
    {
        private static string _appname;
        
        public static string AppName
        {
            get
            {
                // Computed lazily; assigning null makes the next read fall back to the assembly
                // name again.
                if (_appname == null)
                {
                    _appname = Assembly.GetExecutingAssembly().GetName().Name;
                }
                
                return _appname;
            }
            set
            {
                _appname = value;
            }
        }              

        public static string Data
        {
            get 
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Dots become directory levels: an AppName of "A.B" maps to A\B under the roaming
                // application data folder.
                string workspace = AppName.Replace('.', Path.DirectorySeparatorChar);
                return Path.Combine(path, workspace);
            }
        }

        public static string Temp
        {
            get 
            {
                return Path.Combine(Path.GetTempPath(), AppName);
            }
        }

        /// <summary>
        /// Copies from input's current position to its end in 1 KB chunks; neither stream is
        /// flushed, rewound or closed here.
        /// </summary>
        public static void CopyStream(Stream output, Stream input)
        {
            int numBytes = 0;
            byte[] buffer = new byte[1024];

            do
            {
                numBytes = input.Read(buffer, 0, buffer.Length);
                if (numBytes > 0)
                {
                    output.Write(buffer, 0, numBytes);
                }
            } while (numBytes > 0);
        }
    }
}
