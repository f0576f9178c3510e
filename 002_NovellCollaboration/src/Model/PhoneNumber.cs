/*
 * A phone number together with the kind of number it is.
 */
using System;

namespace Novell.Collaboration.Model
{
	public interface PhoneNumber
	{
		PhoneType Type { get; }
		string Number { get; }
	}
}
