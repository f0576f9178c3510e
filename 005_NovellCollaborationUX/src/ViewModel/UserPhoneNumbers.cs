using System.Collections.Generic;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.ViewModel
{
  /// <summary>
  /// A user's phone numbers by type, for binding; the first number of each type is kept and
  /// missing ones are null.
  /// </summary>
  public class UserPhoneNumbers
  {
    protected Dictionary<PhoneType, string> _numbers = new Dictionary<PhoneType, string>();

    public UserPhoneNumbers(ICollection<PhoneNumber> numbers)
    {
      if (numbers != null)
      {
        foreach (PhoneNumber number in numbers)
        {
          if (!_numbers.ContainsKey(number.Type))
            _numbers.Add(number.Type, number.Number);
        }
      }
    }

    public string Work { get { return Get(PhoneType.Work); } }
    public string Fax { get { return Get(PhoneType.Fax); } }
    public string Mobile { get { return Get(PhoneType.Mobile); } }
    public string Skype { get { return Get(PhoneType.Skype); } }

    private string Get(PhoneType type)
    {
      string number;
      return _numbers.TryGetValue(type, out number) ? number : null;
    }
  }
}
