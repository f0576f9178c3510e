/*
 * Holds a three-part version number, compares it against a given version, and converts it to and
 * from dotted text such as "2.1.0".
 */
using System;

namespace Novell.Collaboration.Vibe
{
	class ApiVersion
	{
		public readonly int Major;

		public readonly int Minor;

		public readonly int Build;

		public ApiVersion(int major, int minor, int build)
		{
			Major = major;
			Minor = minor;
			Build = build;
		}

		public bool IsEqualOrNewer(int major, int minor, int build = 0)
		{
			bool fEqualOrNewer = false;

			// Parts are compared most significant first, and a later part decides only when
			// earlier parts are equal: 2.0.0 is newer than 1.9.9, and 1.4.0 is older than 1.4.1.
			if (Major > major || ( (Major == major) && ( (Minor > minor) || ((Minor == minor) && (Build >= build))) ) ) {
				fEqualOrNewer = true;
			}

			return fEqualOrNewer;
		}

		public override string ToString()
		{
			return String.Join(".", Major, Minor, Build);
		}

		public static ApiVersion FromString(string version)
		{
			// Missing parts stay 0, so "3" gives 3.0.0; parts after the third are ignored, and a
			// non-numeric part makes int.Parse throw.
			var parts = version.Split('.');

			var major = 0;
			var minor = 0;
			var build = 0;

			if (parts.Length > 0) {
				 major = int.Parse(parts[0]);
			}
			if (parts.Length > 1) {
				minor = int.Parse(parts[1]);
			}
			if (parts.Length > 2) {
				build = int.Parse(parts[2]);
			}

			return new ApiVersion(major, minor, build);
		}



	}
}
