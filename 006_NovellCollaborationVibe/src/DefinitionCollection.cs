/*
 * Looks up definition briefs by name through the SOAP client and caches each one found, so a later
 * lookup of that name skips the service call.
 */
using System.Collections.Generic;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	class DefinitionCollection
	{
		public static string LIBRARY_ENTRY_NAME = "_libraryEntry";

		protected TeamingServiceSoapClient _client;
		protected string _token = "";
		protected Dictionary<string, DefinitionBrief> _defsByName = new Dictionary<string, DefinitionBrief>();

		public DefinitionCollection(TeamingServiceSoapClient client)
		{
			_client = client;
		}

		protected DefinitionBrief GetDefinitionByName(string name)
		{
			DefinitionBrief def = null;

			if (_defsByName.ContainsKey(name)) {
				def = _defsByName[name];

			} else {
				def = _client.definition_getDefinitionByName(_token, name);

				// A null result is not cached, so a name the service does not know is asked for
				// again on every lookup.
				if (def != null) {
					_defsByName.Add(name, def);
				}
			}

			return def;
		}

		public DefinitionBrief this[string name] {
			get {
				return GetDefinitionByName(name);
			}
		}

		/// <summary>
		/// Goes through the same cache, under the fixed name in LIBRARY_ENTRY_NAME.
		/// </summary>
		public DefinitionBrief LibraryEntry {
			get {
				return GetDefinitionByName(LIBRARY_ENTRY_NAME);
			}
		}
	}
}
