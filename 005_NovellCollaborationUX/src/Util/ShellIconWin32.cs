/*
 * Asks the Windows shell for the icon it associates with a file name, and frees icon handles
 * through user32.
 */
namespace Novell.Collaboration.UX.Util
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Interop;

    internal class ShellIconWin32
    {
        /// <summary>
        /// Flag values passed to SHGetFileInfo. The large icon has value 0, so it is chosen by
        /// leaving the small-icon bit clear.
        /// </summary>
        private const uint SHGFI_ICON = 256u;
        private const uint SHGFI_LARGEICON = 0u;
        private const uint SHGFI_SMALLICON = 1u;
        private const uint SHGFI_USEFILEATTRIBUTES = 16u;

        [DllImport("shell32", EntryPoint="SHGetFileInfo")]
        private static extern IntPtr SHGetFileInfo(string pszPath, int dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
        [DllImport("user32", EntryPoint="DestroyIcon")]
        public static extern int DestroyIcon(IntPtr hIcon);
        public static IntPtr GetShellIcon(string filename, bool large)
        {
            SHFILEINFO psfi = new SHFILEINFO();
            // SHGetFileInfo needs the buffer size, which is taken from the struct's marshalled
            // layout.
            uint cbFileInfo = (uint) Marshal.SizeOf(psfi);
            // OR-ing in SHGFI_SMALLICON selects the small icon; SHGFI_LARGEICON (0) the large one.
            uint uFlags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (large ? SHGFI_LARGEICON : SHGFI_SMALLICON);
            // With SHGFI_USEFILEATTRIBUTES the shell works from the name and the given attributes
            // instead of opening the file, so the file need not exist.
            SHGetFileInfo(filename, 0x100, ref psfi, cbFileInfo, uFlags);
            // A new struct starts with a zero handle, which callers read as no icon. A nonzero
            // handle belongs to the caller, who must pass it to DestroyIcon.
            return psfi.hIcon;
        }

        /// <summary>
        /// The layout matches the native SHFILEINFO, with the two string fields as fixed buffers of
        /// 260 and 80 characters.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
            public string szTypeName;
        }
    }
}
