using System;

namespace Novell.Collaboration.Model.Exceptions
{
  /// <summary>
  /// Represents a generic problem with a particular document
  /// </summary>
  public abstract class DocumentException : ServiceException
  {
    /// <summary>
    /// The id of the document the failure refers to; it can differ from any id mentioned in the
    /// message.
    /// </summary>
    protected string _id;

    public DocumentException(string id, string msg, Exception inner) 
      : base(msg, inner)
    {
      _id = id;
    }

    public string DocumentId { get { return _id; } }
  }
}
