/*
 * Exception that carries the modified Document itself. The document's Id becomes the base
 * DocumentException id, with no message and no inner exception. The document passed in must not be
 * null, because its Id is read before the base constructor runs.
 */
namespace Novell.Collaboration.Model.Exceptions
{
	public class DocumentModifiedException : DocumentException
	{
		protected Document _modified;
		
		public DocumentModifiedException( Document modified )
			: base( modified.Id, null, null )
		{
			_modified = modified;
		}
		
		public Document Modified
		{
			get { return _modified; }
		}
	}
}
