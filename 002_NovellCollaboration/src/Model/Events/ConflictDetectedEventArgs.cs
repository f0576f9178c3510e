/*
 * Carries a detected conflict: the provider, the document and the conflicting document, plus
 * whether it arose while saving, which is false unless given.
 */
using Novell.Collaboration.Model.Exceptions;

namespace Novell.Collaboration.Model.Events
{
  public class ConflictDetectedEventArgs
  {
    public readonly Provider Provider;
    public readonly Document Document;
    public readonly Document Conflict;
    public readonly bool IsSaving;

    public ConflictDetectedEventArgs(Provider provider, Document document, Document conflict, bool isSaving = false)
    {
      Provider = provider;
      Document = document;
      Conflict = conflict;
      IsSaving = isSaving;
    }
  }
}
