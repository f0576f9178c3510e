/*
 * A Location extended with a category name, a nullable children flag and an image URI.
 */
using System;

namespace Novell.Collaboration.Model
{
	public interface Folder : Location
	{
		string Category {
			get;
		}

		bool? HasChildren {
			get;
		}
		
		Uri Image {
			get;
		}
	}
}
