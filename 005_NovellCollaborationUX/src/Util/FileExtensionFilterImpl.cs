/*
 * Names a set of file extensions for a file type filter and formats it for display. ExtensionList
 * gives a comma-separated form that can be read and written, while Extensions exposes the array
 * itself.
 */
namespace Novell.Collaboration.UX.Util
{
    using System;

    public class FileExtensionFilterImpl : FileExtensionFilter
    {
        protected string _name;
        protected string[] _extensions;
        /// <summary>
        /// Matches any extension through the single entry "*"; Default is a one-item array holding
        /// it.
        /// </summary>
        public static FileExtensionFilter AllFiles = new FileExtensionFilterImpl("All Files", new string[] { "*" });
        public static FileExtensionFilter[] Default = new FileExtensionFilter[] { AllFiles };

        /// <summary>
        /// Leaves the name and extensions null so they can be set later through the properties.
        /// </summary>
        public FileExtensionFilterImpl() : this(null, null)
        {
        }

        public FileExtensionFilterImpl(string name, string[] extensions)
        {
            this._name = name;
            this._extensions = extensions;
        }

        public static bool IsAllFiles(FileExtensionFilter filter)
        {
            // True for any filter whose only extension is "*", not just AllFiles.
            return ((filter.Extensions.Length == 1) && (filter.Extensions[0] == "*"));
        }

        public override string ToString()
        {
            // Extensions are stored without dots: name "Images" with {"png","jpg"} gives "Images
            // (*.png,*.jpg)", and AllFiles gives "All Files (*.*)".
            return string.Format("{0} (*.{1})", this._name, string.Join(",*.", this._extensions));
        }

        public string Description
        {
            get
            {
                return this.ToString();
            }
        }

        public string ExtensionList
        {
            get
            {
                return string.Join(",", this._extensions);
            }
            set
            {
                char[] separator = new char[] { ',', ' ' };
                // Splits on commas and spaces and drops empty pieces, so "doc, txt" becomes
                // {"doc","txt"} and reads back as "doc,txt".
                this._extensions = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string[] Extensions
        {
            get
            {
                return this._extensions;
            }
            set
            {
                this._extensions = value;
            }
        }
    }
}
