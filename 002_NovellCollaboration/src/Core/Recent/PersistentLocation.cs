/*
 * Pairs an account identifier with a Location; the parameterless constructor allows XML
 * serialization.
 */
namespace Novell.Collaboration.Core.Recent
{
    using System.Xml.Serialization;
    using Novell.Collaboration.Model;


    public class PersistentLocation
    {
        public string Account { get; set; }
        public Location Location { get; set; }

		public PersistentLocation()
		{
		}
	}
}
