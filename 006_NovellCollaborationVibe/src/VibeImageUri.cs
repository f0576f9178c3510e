using System;
using System.Reflection;
using System.IO.Packaging;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Used as a convenience class for identifying application icon resources
	/// </summary>
	internal class VibeImageUri : Uri
	{
		
#region Constants

		/// <summary>
		/// Default folder inside the assembly's resources that holds the images.
		/// </summary>
		public static String DefaultPath = "Images";
		public static String PackUriFormat = "pack://application:,,,/{0};Component/{1}/{2}";
		
#endregion

		static VibeImageUri() 
		{
			// Make sure we're registered
			String scheme = PackUriHelper.UriSchemePack;
		}

		public VibeImageUri(String image)
		 : this(image, DefaultPath)
		{
		}

		public VibeImageUri(String image, String path)
		 : base(String.Format(PackUriFormat,	
			Assembly.GetExecutingAssembly().GetName().Name, path, image))
		{
		}
	}
}
