/*
 * A phone number paired with its PhoneType. Both values can also be set after construction, which
 * goes beyond the read-only PhoneNumber interface.
 */
using System;

namespace Novell.Collaboration.Model.Impl
{
	public class PhoneNumberImpl : PhoneNumber
	{
		protected PhoneType _type;
		protected string _number;
		
		public PhoneNumberImpl( PhoneType type, string number )
		{
			_type = type;
			_number = number;
		}
		
		public PhoneType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string Number
		{
			get { return _number; }
			set { _number = value; }
		}
	}
}
