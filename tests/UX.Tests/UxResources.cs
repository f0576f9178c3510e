using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Novell.Collaboration.UX.Tests
{
	/// <summary>
	/// A ResourceManager looks for the assembly's neutral language among all its attributes, and
	/// Mono then fails on the ThemeInfo attribute, whose type is in PresentationFramework (absent on
	/// Mono). So the tests hand Properties.Resources a manager that reads the same embedded strings.
	/// </summary>
	static class UxResources
	{
		public static void Use()
		{
			Assembly ux = typeof(Novell.Collaboration.UX.Util.BackgroundTaskQueue).Assembly;
			ux.GetType("Novell.Collaboration.UX.Properties.Resources")
				.GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic)
				.SetValue(null, new Embedded(ux));
		}

		class Embedded : ResourceManager
		{
			readonly ResourceSet _set;

			public Embedded(Assembly ux)
			{
				_set = new ResourceSet(ux.GetManifestResourceStream("Novell.Collaboration.UX.Properties.Resources.resources"));
			}

			public override string GetString(string name, CultureInfo culture)
			{
				return _set.GetString(name);
			}
		}
	}
}
