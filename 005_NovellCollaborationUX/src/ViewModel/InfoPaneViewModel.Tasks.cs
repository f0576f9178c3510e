/*
 * Background tasks for the info pane view model, each carrying one provider call or a short
 * sequence of them. Each task is built with the provider, a document id, the dependency object it
 * reports back to and a completion callback. The object its Perform returns reaches that callback
 * as e.Result. Tasks that change something then re-read what they affected, either the document or
 * its version list, so the completion handler can replace local state with what the provider now
 * holds. The nested Result classes bundle two values when one return is not enough.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Novell.Collaboration.UX.Util;

using Model = Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.ViewModel
{
	public partial class InfoPaneViewModel
	{
		#region Base Class

			/// <summary>
			/// Shared base holding the provider and document id that every task in this file passes
			/// to its provider calls.
			/// </summary>
			private abstract class DocumentTask : DispatchedBackgroundTask
			{
				protected Model.Provider _provider;
				protected string _docId;
				
				public DocumentTask(Model.Provider provider, string docId, DependencyObject target,
					BackgroundTaskComplete completed)
					: base(target, completed)
				{
					_provider = provider;
					_docId = docId;
				}
			}
			
		#endregion

		#region Document Update

			private class UpdateDocumentTask : DocumentTask
			{
				protected Model.DocumentUpdate _update;
				
				public UpdateDocumentTask(Model.Provider provider, string docId, Model.DocumentUpdate update,
					DependencyObject target, BackgroundTaskComplete completed)
					: base(provider, docId, target, completed)
				{
					_update = update;
				}

				/// <summary>
				/// The update's exception is kept in the result instead of thrown, so the document
				/// is still re-read and the pane can show the stored copy while reporting the
				/// failure; an exception from GetDocument is not caught here.
				/// </summary>
				public override object Perform()
				{
					Result result = new Result();

					try
					{
						_provider.UpdateDocument(_docId, _update);
					}
					catch (Exception ex)
					{
						result.UpdateError = ex;
					}

					result.Document = _provider.GetDocument(_docId);

					return result;
				}

				public class Result
				{
					public Exception UpdateError;
					public Model.Document Document;
				}
			}
			
		#endregion

		#region Comments

			private class ReadCommentsTask : DocumentTask
			{
				public ReadCommentsTask(Model.Provider provider, string docId, DependencyObject target,
					BackgroundTaskComplete completed)
					: base(provider, docId, target, completed)
				{
				}

				public override object Perform()
				{
					// A null third argument reads without a starting date, up to MAX_COMMENTS
					// entries; CheckForUpdatesTask passes a date in that position instead.
					return _provider.ReadComments(_docId, MAX_COMMENTS, null);
				}
			}

			private class AddCommentTask : DocumentTask
			{
				protected String _comment;
				
				public AddCommentTask(Model.Provider provider, string docId, string comment, DependencyObject target,
					BackgroundTaskComplete completed)
					: base(provider, docId, target, completed)
				{
					_comment = comment;
				}

				public override object Perform()
				{
					// The provider takes text content, so the raw string is wrapped as plain text;
					// the returned comment is what the view model appends to its list.
					Model.TextContent content = new Model.Impl.PlainTextContent(_comment);

					return _provider.AddComment(_docId, content);
				}
			}

		#endregion

		#region Versions

			/// <summary>
			/// Base for version changes: its Perform returns the document's full version list, and
			/// subclasses call it after their own change so the completion handler gets the list as
			/// it stands afterward.
			/// </summary>
			private abstract class VersionTask : DocumentTask
			{
				protected Model.Version _version;

				public VersionTask(Model.Provider provider, string docId, Model.Version version,
					DependencyObject target, BackgroundTaskComplete completed)
					: base(provider, docId, target, completed)
				{
					_version = version;
				}

				public override object Perform()
				{
					return _provider.GetVersions(_docId);
				}
			}
			
			private class UpdateVersionTask : VersionTask
			{
				protected Model.VersionUpdate _update;
				
				public UpdateVersionTask(Model.Provider provider, string docId, Model.Version version,
					Model.VersionUpdate update, DependencyObject target, BackgroundTaskComplete completed)
					: base(provider, docId, version, target, completed)
				{
					_update = update;
				}

				public override object Perform()
				{
					// The change is made by version id, while the re-read in base.Perform uses the
					// document id.
					_provider.UpdateVersion(_version.Id, _update);

					return base.Perform();
				}
			}

			private class DeleteVersionTask : VersionTask
			{
				public DeleteVersionTask(Model.Provider provider, string docId, Model.Version version,
					DependencyObject target, BackgroundTaskComplete completed)
					: base(provider, docId, version, target, completed)
				{
				}

				public override object Perform()
				{
					_provider.DeleteVersion(_version.Id);

					return base.Perform();
				}
			}

		#endregion

		#region Document Transactions

			private class CheckForUpdatesTask : DocumentTask
			{
				private DateTime? _lastComment;

				public CheckForUpdatesTask(Model.Provider provider, string docId, DateTime? lastComment,
					DependencyObject target, BackgroundTaskComplete completed)
					: base(provider, docId, target, completed)
				{
					_lastComment = lastComment;
				}

				/// <summary>
				/// Reads the document and the comments from _lastComment, or without a starting
				/// date when it is null, capped at MAX_COMMENTS, so the handler can merge both.
				/// </summary>
				public override object Perform()
				{
					return new Result()
					{
						Document = _provider.GetDocument(_docId),
						Comments = _provider.ReadComments(_docId, MAX_COMMENTS, _lastComment)
					};
				}

				public class Result
				{
					public Model.Document Document;
					public ICollection<Model.Comment> Comments;
				}
			}

			private class IncrementMajorVersionTask : DocumentTask
			{
				protected string _versionKey;
				
				public IncrementMajorVersionTask(Model.Provider provider, string docId, string versionKey,
					DependencyObject target, BackgroundTaskComplete completed)
					: base(provider, docId, target, completed)
				{
					_versionKey = versionKey;
				}
				
				public override object Perform()
				{
					// The completion handler treats a DocumentModifiedException from this call as
					// a concurrent change; on success the re-read document carries the new
					// version.
					_provider.IncrementMajorVersion(_docId, _versionKey);
					return _provider.GetDocument(_docId);
				}
			}

		#endregion
	}
}
