using System;
using System.Runtime.InteropServices;

namespace Novell.Collaboration.OfficeAddin.App
{
	/// <summary>
	/// Windows API calls the add-in makes.
	/// </summary>
	static class Win32
	{
		/// <summary>
		/// The top-level window with that class name and exact title, or IntPtr.Zero.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
	}
}
