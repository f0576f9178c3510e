/*
 * Kinds of phone number, with explicit stored values 0 to 3.
 */
namespace Novell.Collaboration.Model
{
	public enum PhoneType
	{
		Work   = 0,
		Fax    = 1,
		Mobile = 2,
		Skype  = 3
	}
}
