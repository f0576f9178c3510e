/*
 * Immutable set of four document permissions. Every flag defaults to false, so callers grant
 * rights by naming them: new DocumentRightsImpl(canComment: true) allows commenting and nothing
 * else.
 */
namespace Novell.Collaboration.Model.Impl
{
	public class DocumentRightsImpl : DocumentRights
	{
		protected bool _canComment;
		protected bool _canLock;
		protected bool _canModifyDocument;
		protected bool _canModifyAttributes;
		
		public DocumentRightsImpl( bool canComment = false, bool canLock = false, bool canModifyDocument = false, bool canModifyAttributes = false )
		{
			_canComment = canComment;
			_canLock = canLock;
			_canModifyDocument = canModifyDocument;
			_canModifyAttributes = canModifyAttributes;
		}
		
		public bool CanComment
		{
			get { return _canComment; }
		}
		
		public bool CanLock
		{
			get { return _canLock; }
		}
		
		public bool CanModifyDocument
		{
			get { return _canModifyDocument; }
		}
		
		public bool CanModifyAttributes
		{
			get { return _canModifyAttributes; }
		}
	}
}
