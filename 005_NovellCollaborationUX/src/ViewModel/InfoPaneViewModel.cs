/*
 * View model for a document information pane: it mirrors a document's fields into dependency
 * properties for binding, sends user edits to the provider through queued background tasks, and
 * merges what the provider reports back. Setting Document is the hub: OnDocumentChanged copies
 * fields with _initializing raised so the edit callbacks stay quiet, and for a new document it
 * rebuilds comments and starts provider watches. Edits to Title, Description, IsLocked, MyRating
 * and tags become DocumentUpdate tasks whose results are assigned back to Document. Watch
 * callbacks and update checks go through ApplyUpdatedDocument, which replaces the document when
 * versions match and otherwise sets Conflict.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows;

using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.Properties;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.Model.Events;

namespace Novell.Collaboration.UX.ViewModel
{
	public partial class InfoPaneViewModel : DependencyObject
	{
		#region Public Constants

			/// <summary>
			/// Cap on comments per read, used by the read and update-check tasks; it is a mutable
			/// static, so a change applies to every instance.
			/// </summary>
			public static int MAX_COMMENTS = 25;

		#endregion

		#region Protected Fields

			protected Model.Provider _provider;
			/// <summary>
			/// True only while OnDocumentChanged copies values from a document; the change
			/// callbacks for Title, Description, IsLocked and MyRating check it so loading a
			/// document does not send those values back as edits.
			/// </summary>
			protected bool _initializing;
			/// <summary>
			/// Queue that runs every task from the Tasks partial; results come back through the
			/// BackgroundTaskComplete callbacks passed with each task.
			/// </summary>
			protected BackgroundTaskQueue _background = new BackgroundTaskQueue();
			/// <summary>
			/// Cached version list, null until Versions is first read; OnDocumentChanged resets it
			/// so the next read fetches the new document's versions.
			/// </summary>
			protected ObservableCollection<Model.Version> _versions;
			
		#endregion

		#region Public Properties

			/// <summary>
			/// Writable properties use Register; read-only ones use RegisterReadOnly keys, whose
			/// getters read through the key's DependencyProperty and whose setters are not public.
			/// </summary>
			public static DependencyProperty IsSavingProperty =
				DependencyProperty.Register("IsSaving", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false, new PropertyChangedCallback(OnIsSavingChanged)));

			public static DependencyProperty SaveErrorProperty =
				DependencyProperty.Register("SaveError", typeof(string), typeof(InfoPaneViewModel),
				new PropertyMetadata(null, new PropertyChangedCallback(OnSaveErrorChanged)));

			protected static DependencyPropertyKey HasSaveErrorProperty =
				DependencyProperty.RegisterReadOnly("HasSaveError", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false));

			public static DependencyPropertyKey IsUpdatingDocumentProperty =
				DependencyProperty.RegisterReadOnly("IsUpdatingDocument", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false));

			public static DependencyPropertyKey IsLoadingCommentsProperty =
				DependencyProperty.RegisterReadOnly("IsLoadingComments", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false));

			public static DependencyPropertyKey IsAddingCommentProperty =
				DependencyProperty.RegisterReadOnly("IsAddingComment", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false));

			/// <summary>
			/// Assigning Document drives OnDocumentChanged, which fills the field properties below.
			/// </summary>
			public static DependencyProperty DocumentProperty =
				DependencyProperty.Register("Document", typeof(Model.Document), typeof(InfoPaneViewModel),
				new PropertyMetadata(null, new PropertyChangedCallback(OnDocumentChanged)));

			/// <summary>
			/// Holds a copy from the provider whose version differs from the shown one;
			/// OnConflictChanged keeps IsConflicted in step and raises ConflictDetected.
			/// </summary>
			protected static DependencyPropertyKey ConflictProperty =
				DependencyProperty.RegisterReadOnly("Conflict", typeof(Model.Document), typeof(InfoPaneViewModel),
				new PropertyMetadata(null, new PropertyChangedCallback(OnConflictChanged)));

			protected static DependencyPropertyKey IsConflictedProperty =
				DependencyProperty.RegisterReadOnly("IsConflicted", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false));

			public static DependencyProperty TitleProperty =
				DependencyProperty.Register("Title", typeof(string), typeof(InfoPaneViewModel),
				new PropertyMetadata(null, new PropertyChangedCallback(OnTitleChanged)));

			public static DependencyProperty DescriptionProperty =
				DependencyProperty.Register("Description", typeof(Model.TextContent), typeof(InfoPaneViewModel),
				new PropertyMetadata(null, new PropertyChangedCallback(OnDescriptionChanged)));

			public static DependencyProperty IsLockedProperty =
				DependencyProperty.Register("IsLocked", typeof(bool), typeof(InfoPaneViewModel),
				new PropertyMetadata(false, new PropertyChangedCallback(OnLockedChanged)));

			public static DependencyPropertyKey LocationProperty =
				DependencyProperty.RegisterReadOnly("Location", typeof(Model.Location), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey CreatedProperty =
				DependencyProperty.RegisterReadOnly("Created", typeof(Model.UserDateTime), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey ModifiedProperty =
				DependencyProperty.RegisterReadOnly("Modified", typeof(Model.UserDateTime), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey DeletedProperty =
				DependencyProperty.RegisterReadOnly("Deleted", typeof(Model.UserDateTime), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey UrlProperty =
				DependencyProperty.RegisterReadOnly("Url", typeof(string), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey VersionProperty =
				DependencyProperty.RegisterReadOnly("Version", typeof(string), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey RatingProperty =
				DependencyProperty.RegisterReadOnly("Rating", typeof(Model.Rating), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			/// <summary>
			/// OnDocumentChanged neither copies nor clears this, so it keeps its value across
			/// document changes; any change made outside loading is sent as a rating update.
			/// </summary>
			public static DependencyProperty MyRatingProperty =
				DependencyProperty.Register("MyRating", typeof(int), typeof(InfoPaneViewModel),
				new PropertyMetadata(0, new PropertyChangedCallback(OnMyRatingChanged)));

			public static DependencyPropertyKey TagsProperty =
				DependencyProperty.RegisterReadOnly("Tags", typeof(ObservableCollection<Model.Tag>), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));

			public static DependencyPropertyKey CommentsProperty =
				DependencyProperty.RegisterReadOnly("Comments", typeof(ObservableCollection<Model.Comment>), typeof(InfoPaneViewModel),
				new PropertyMetadata(null));			

		#endregion

		#region Constructor

			/// <summary>
			/// The provider is stored before Document is assigned, because OnDocumentChanged uses
			/// Provider to start watches and read comments.
			/// </summary>
			public InfoPaneViewModel(Model.Provider provider, Model.Document doc)
			{
				_provider = provider;
				Document = doc;
			}

		#endregion

		#region Provider Management

			public Model.Provider Provider
			{
				get
				{
					return _provider;
				}
				// Only a provider for the same account is accepted; watches are removed from the
				// old provider before the swap, and comments and watches are rebuilt on the new
				// one. Document must already be set, since its Id is used.
				set
				{
					if (value == null)
						throw new ArgumentNullException("Provider cannot be null");
					else if (value.Account.Id != _provider.Account.Id)
						throw new ArgumentOutOfRangeException("Cannot update provider with a provider for a different account");

					_provider.UnwatchDocument(Document.Id, OnWatchedDocumentChanged);
					_provider.UnwatchComments(Document.Id, OnWatchedCommentsChanged);

					_provider = value;

					InitCommentsAndWatches();
				}
			}

		#endregion

		#region Save Edits to Current Version

			public bool IsSaving
			{
				get { return (bool)GetValue(IsSavingProperty); }
				set { SetValue(IsSavingProperty, value); }
			}
			
			private static void OnIsSavingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnIsSavingChanged((bool)e.NewValue, (bool)e.OldValue);
			}

			/// <summary>
			/// While IsSaving is true no document watch is active and SaveError is cleared; setting
			/// it false restarts the watch through InitDocumentWatch, which only watches a current
			/// version.
			/// </summary>
			private void OnIsSavingChanged(bool newValue, bool oldValue)
			{
				if (newValue)
				{
					Provider.UnwatchDocument(Document.Id, OnWatchedDocumentChanged);

					ClearValue(SaveErrorProperty);
				}
				else
					InitDocumentWatch();
			}

			public string SaveError
			{
				get { return (string)GetValue(SaveErrorProperty); }
				set { SetValue(SaveErrorProperty, value); }
			}

			private static void OnSaveErrorChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnSaveErrorChanged(e.NewValue as string, e.OldValue as string);
			}

			private void OnSaveErrorChanged(string newValue, string oldValue)
			{
				// Empty and null errors both count as no error.
				HasSaveError = (newValue != null && newValue.Length > 0);
			}

			public bool HasSaveError
			{
				get { return (bool)GetValue(HasSaveErrorProperty.DependencyProperty); }
				protected set { SetValue(HasSaveErrorProperty, value); }
			}

		#endregion

		#region Update Document

			public bool IsUpdatingDocument
			{
				get { return (bool)GetValue(IsUpdatingDocumentProperty.DependencyProperty); }
				private set { SetValue(IsUpdatingDocumentProperty, value); }
			}

			/// <summary>
			/// Sets the busy flag before queuing; OnUpdateDocumentComplete clears it on every
			/// outcome.
			/// </summary>
			private void RunUpdateDocument(Model.DocumentUpdate update)
			{
				IsUpdatingDocument = true;
				_background.Run(new UpdateDocumentTask(_provider, Document.Id, update, this,
					new BackgroundTaskComplete(OnUpdateDocumentComplete)));
			}

			private void OnUpdateDocumentComplete(RunWorkerCompletedEventArgs e)
			{
				IsUpdatingDocument = false;

				if (e.Error != null)
				{
					MessageBox.Show(Resources.Err_Updating_Document);
					return;
				}
				else if (!e.Cancelled && (e.Result is UpdateDocumentTask.Result))
				{
					UpdateDocumentTask.Result result = (e.Result as UpdateDocumentTask.Result);

					// A failed update still yields the re-read document, so the message is shown
					// and the stored copy is applied; assigning Document runs OnDocumentChanged,
					// which overwrites the pane's edited values with the stored ones.
					if (result.UpdateError != null)
						MessageBox.Show(Resources.Err_Updating_Document);

					Document = result.Document;
				}
			}

		#endregion

		#region Load and Update Comments

			public bool IsLoadingComments
			{
				get { return (bool)GetValue(IsLoadingCommentsProperty.DependencyProperty); }
				private set { SetValue(IsLoadingCommentsProperty, value); }
			}

			private void RunReadComments()
			{
				IsLoadingComments = true;
				_background.Run(new ReadCommentsTask(_provider, Document.Id, this,
					new BackgroundTaskComplete(OnReadCommentsComplete)));
			}

			private void OnReadCommentsComplete(RunWorkerCompletedEventArgs e)
			{
				IsLoadingComments = false;

				if (e.Error != null)
				{
					MessageBox.Show(Resources.Err_Reading_Comments);
					return;
				}
				else if (!e.Cancelled && (e.Result is List<Model.Comment>) && Document != null)
				{
					// Only a List result is applied, and not once Document has become null; it is
					// merged into the Comments collection that InitCommentsAndWatches created,
					// keeping existing items in place.
					ReconcileCollection(Comments, (e.Result as List<Model.Comment>));
					// With no comments the watch starts from the current local time, otherwise
					// from the newest comment date; for example, comments dated 09:00 and 10:30
					// start it at 10:30.
					DateTime? lastComment = DateTime.Now;

					if (Comments != null && Comments.Count > 0)
						lastComment = Comments.Max(delegate(Model.Comment comment) { return comment.Date; });

					Provider.WatchComments(Document.Id, lastComment.Value, OnWatchedCommentsChanged);
				}
			}
			
		#endregion

		#region Adding and Updating Comments

			public bool IsAddingComment
			{
				get { return (bool)GetValue(IsAddingCommentProperty.DependencyProperty); }
				private set { SetValue(IsAddingCommentProperty, value); }
			}

			private void RunAddComment(string comment)
			{
				IsAddingComment = true;
				_background.Run(new AddCommentTask(_provider, Document.Id, comment, this,
				  new BackgroundTaskComplete(OnAddCommentComplete)));
			}

			/// <summary>
			/// A new comment is appended at the end of Comments; errors show a message and leave
			/// the list unchanged.
			/// </summary>
			private void OnAddCommentComplete(RunWorkerCompletedEventArgs e)
			{
				IsAddingComment = false;

				if (e.Error != null)
				{
					MessageBox.Show(Resources.Err_Adding_Comment);
					return;
				}
				else if (!e.Cancelled && (e.Result is Model.Comment))
					Comments.Add(e.Result as Model.Comment);
			}
			
		#endregion

		#region Update Document Locally

			/// <summary>
			/// Brings collection in line with updated while keeping the surviving items and their
			/// order, so bound views see removals and additions instead of a reset. Matching uses
			/// Contains, so it depends on the items' equality. Example: [A,B,C] against [B,C,D]
			/// removes A, giving [B,C], then appends D, giving [B,C,D]. The collection must not be
			/// null.
			/// </summary>
			private void ReconcileCollection<T>(ObservableCollection<T> collection, ICollection<T> updated)
			{
				if (collection.Count == 0)
				{
					foreach (T item in updated)
						collection.Add(item);
				}
				else
				{
					//Remove anything that no longer exists, or that doesn't exist in the new set
					for (int i = collection.Count - 1; i >= 0; i--)
					{
						// Walking backward keeps the indices of items not yet checked valid after
						// RemoveAt.
						if (!updated.Contains(collection[i]))
							collection.RemoveAt(i);
					}

					//Add anything new
					foreach (T item in updated)
					{
						// New items go to the end, in the order updated lists them.
						if (!collection.Contains(item))
							collection.Add(item);
					}
				}
			}

		#endregion

		#region General Document Metadata

			public Model.Document Document
			{
				get { return (Model.Document)GetValue(DocumentProperty); }
				set { SetValue(DocumentProperty, value); }
			}

			private static void OnDocumentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnDocumentChanged(e.NewValue as Model.Document, e.OldValue as Model.Document);
			}

			private void OnDocumentChanged(Model.Document newValue, Model.Document oldValue)
			{
				// Raised for the whole method and lowered in finally, so even a failing load
				// leaves the edit callbacks active afterward.
				_initializing = true;

				try
				{
					// Identity is by Id: a refreshed copy of the same document counts as the same,
					// so its watches and comments are kept and only its tags are merged.
					bool sameDocument = (oldValue != null && newValue != null && oldValue.Id == newValue.Id);

					if (oldValue != null && !sameDocument)
					{
						Provider.UnwatchDocument(oldValue.Id, OnWatchedDocumentChanged);
						Provider.UnwatchComments(oldValue.Id, OnWatchedCommentsChanged);
					}

					if (newValue != null)
					{
						Title = newValue.Title;
						Description = newValue.Description;
						Created = newValue.Created;
						Modified = newValue.Modified;
						Deleted = newValue.Deleted;
						Location = newValue.Location;
						Url = newValue.Url;
						Version = newValue.Version;
						Rating = newValue.Rating;
						IsLocked = (newValue.Lock != null);

						if (sameDocument)
							ReconcileCollection(Tags, newValue.Tags);
						else
						{
							Tags = new ObservableCollection<Model.Tag>(newValue.Tags);
							InitCommentsAndWatches();
						}
					}
					else
					{
						// With no document every field returns to its default; these ClearValue
						// calls fire the change callbacks, which _initializing keeps from sending
						// updates. IsSaving, SaveError, Conflict and MyRating are left as they
						// are.
						ClearValue(TitleProperty);
						ClearValue(DescriptionProperty);
						ClearValue(CreatedProperty);
						ClearValue(ModifiedProperty);
						ClearValue(DeletedProperty);
						ClearValue(LocationProperty);
						ClearValue(UrlProperty);
						ClearValue(VersionProperty);
						ClearValue(RatingProperty);
						ClearValue(TagsProperty);
						ClearValue(CommentsProperty);
						ClearValue(IsLockedProperty);
					}

					// Dropped on every document change, same document or not, so Versions reloads
					// on its next read.
					_versions = null;
				}
				finally
				{
					_initializing = false;
				}
			}

			/// <summary>
			/// Comments gets a new empty collection before the read is queued, because
			/// OnReadCommentsComplete merges into it; that handler starts the comment watch, while
			/// the document watch starts here.
			/// </summary>
			private void InitCommentsAndWatches()
			{
				Comments = new ObservableCollection<Model.Comment>();
				RunReadComments();
				InitDocumentWatch();
			}

			private void InitDocumentWatch()
			{
				// Only a current version is watched, starting from its Modified time; a
				// non-current version shown in the pane gets no document watch.
				if (Document.IsCurrentVersion)
					Provider.WatchDocument(Document.Id, Document.Modified.DateTime, OnWatchedDocumentChanged);
			}

			public event ConflictDetectedEventHandler ConflictDetected;
			
			public Model.Document Conflict
			{
				get { return (Model.Document)GetValue(ConflictProperty.DependencyProperty); }
				internal set { SetValue(ConflictProperty, value); }
			}
			
			private static void OnConflictChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				(obj as InfoPaneViewModel).OnConflictChanged(e.NewValue as Model.Document, e.OldValue as Model.Document);
			}

			/// <summary>
			/// ConflictDetected fires only on the change from no conflict to a conflict; replacing
			/// one conflict with another only keeps IsConflicted true.
			/// </summary>
			protected void OnConflictChanged(Model.Document newValue, Model.Document oldValue)
			{
				IsConflicted = (newValue != null);

				if (newValue != null && oldValue == null && ConflictDetected != null)
					ConflictDetected(this, new ConflictDetectedEventArgs(Provider, Document, Conflict, false));
			}

			public bool IsConflicted
			{
				get { return (bool)GetValue(IsConflictedProperty.DependencyProperty); }
				private set { SetValue(IsConflictedProperty, value); }
			}

			/// <summary>
			/// With update true the conflicting copy becomes Document before the conflict is
			/// cleared, since clearing first would lose it.
			/// </summary>
			public void ClearConflict(bool update = false)
			{
				if (update)
					Document = Conflict;

				ClearValue(ConflictProperty);
			}

			private void OnWatchedDocumentChanged(Model.Document document)
			{
				// Watch callbacks go through the Dispatcher so the change is applied on the
				// object's own thread, as dependency properties require; Invoke waits until it has
				// run.
				Dispatcher.Invoke((Action<Model.Document>)OnWatchedDocumentChangedUI, document);
			}

			private void OnWatchedDocumentChangedUI(Model.Document document)
			{
				ApplyUpdatedDocument(document);
			}

			private void OnWatchedCommentsChanged(string docId, ICollection<Model.Comment> comments)
			{
				Dispatcher.Invoke((Action<ICollection<Model.Comment>>)OnWatchedCommentsChangedUI, comments);
			}

			private void OnWatchedCommentsChangedUI(ICollection<Model.Comment> comments)
			{
				ApplyUpdatedComments(comments);
			}
			
			/// <summary>
			/// When the shown document is the current version, an update with the same Version
			/// replaces it and one with another Version becomes Conflict instead; for example,
			/// shown version 3 with update 3 is applied, while update 4 becomes a conflict. For a
			/// non-current version nothing happens.
			/// </summary>
			public void ApplyUpdatedDocument(Model.Document updated)
			{
				if (updated == null)
					throw new ArgumentNullException("Updated document cannot be null");
				else if (updated.Id != Document.Id)
					throw new InvalidOperationException("Cannot update document with a document with a different id");

				if (Document.IsCurrentVersion)
				{
					if (Document.Version == updated.Version)
						Document = updated;
					else
						Conflict = updated;
				}
			}

			/// <summary>
			/// Null or empty input changes nothing. Each incoming comment either replaces one with
			/// the same Id or is added; either way it goes to the end of the list, so an edited
			/// comment moves to the end.
			/// </summary>
			private void ApplyUpdatedComments(ICollection<Model.Comment> updated)
			{
				if (updated != null && updated.Count > 0)
				{
					if (Comments == null)
						Comments = new ObservableCollection<Model.Comment>(updated);
					else
					{
						foreach (Model.Comment comment in updated)
						{
							Model.Comment existing = Comments.FirstOrDefault(c => c.Id == comment.Id);

							if (existing != null)
								Comments.Remove(existing);

							Comments.Add(comment);
						}
					}
				}
			}

		#endregion

		#region Fields From the Document

			public string Title
			{
				get { return (string)GetValue(TitleProperty); }
				set { SetValue(TitleProperty, value); }
			}

			private static void OnTitleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnTitleChanged(e);
			}

			private void OnTitleChanged(DependencyPropertyChangedEventArgs e)
			{
				// Each of these edit callbacks sends an update carrying only the changed field;
				// while a document is loading, the change came from the document and is not sent.
				if (!_initializing)
				{
					RunUpdateDocument(new Model.DocumentUpdate()
					{
						Title = (string)e.NewValue
					});
				}
			}

			public Model.TextContent Description
			{
				get { return (Model.TextContent)GetValue(DescriptionProperty); }
				set { SetValue(DescriptionProperty, value); }
			}

			private static void OnDescriptionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnDescriptionChanged(e);
			}

			private void OnDescriptionChanged(DependencyPropertyChangedEventArgs e)
			{
				if (!_initializing)
				{
					RunUpdateDocument(new Model.DocumentUpdate()
					{
						Description = (Model.TextContent)e.NewValue
					});
				}
			}

			public bool IsLocked
			{
				get { return (bool)GetValue(IsLockedProperty); }
				set { SetValue(IsLockedProperty, value); }
			}
			
			protected static void OnLockedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnLockedChanged((bool)e.NewValue, (bool)e.OldValue);
			}

			protected void OnLockedChanged(bool newValue, bool oldValue)
			{
				if (!_initializing)
				{
					RunUpdateDocument(new Model.DocumentUpdate()
					{
						Locked = newValue
					});
				}
			}

			public Model.Location Location
			{
				get { return (Model.Location)GetValue(LocationProperty.DependencyProperty); }
				private set { SetValue(LocationProperty, value); }
			}

			public Model.UserDateTime Created
			{
				get { return (Model.UserDateTime)GetValue(CreatedProperty.DependencyProperty); }
				private set { SetValue(CreatedProperty, value); }
			}

			public Model.UserDateTime Modified
			{
				get { return (Model.UserDateTime)GetValue(ModifiedProperty.DependencyProperty); }
				private set { SetValue(ModifiedProperty, value); }
			}

			public Model.UserDateTime Deleted
			{
				get { return (Model.UserDateTime)GetValue(DeletedProperty.DependencyProperty); }
				private set { SetValue(DeletedProperty, value); }
			}

			public string Url
			{
				get { return (string)GetValue(UrlProperty.DependencyProperty); }
				private set { SetValue(UrlProperty, value); }
			}

			public string Version
			{
				get { return (string)GetValue(VersionProperty.DependencyProperty); }
				private set { SetValue(VersionProperty, value); }
			}

			public Model.Rating Rating
			{
				get { return (Model.Rating)GetValue(RatingProperty.DependencyProperty); }
				private set { SetValue(RatingProperty, value); }
			}

			public int MyRating
			{
				get { return (int)GetValue(MyRatingProperty); }
				set { SetValue(MyRatingProperty, value); }
			}

			private static void OnMyRatingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
			{
				((InfoPaneViewModel)obj).OnMyRatingChanged(e);
			}

			private void OnMyRatingChanged(DependencyPropertyChangedEventArgs e)
			{
				// MyRating goes into the update's Rating field; the shown Rating is replaced when
				// the re-read document comes back.
				if (!_initializing)
				{
					RunUpdateDocument(new Model.DocumentUpdate()
					{
						Rating = (int)e.NewValue
					});
				}
			}

			public ObservableCollection<Model.Tag> Tags
			{
				get { return (ObservableCollection<Model.Tag>)GetValue(TagsProperty.DependencyProperty); }
				private set { SetValue(TagsProperty, value); }
			}

			/// <summary>
			/// A tag matches on Label, compared exactly, together with IsGlobal. Tags is null until
			/// a document is set, so this needs one.
			/// </summary>
			public bool HasTag(Model.Tag tag)
			{
				return (Tags.FirstOrDefault(
					delegate(Model.Tag t)
					{
						return (t.Label == tag.Label && t.IsGlobal == tag.IsGlobal);
					}) != null);
			}

			public void AddTag(Model.Tag add) //'add' is a keyword
			{
				Model.DocumentUpdate update = null;
				// The label is split on spaces and de-duplicated ignoring case, so 'draft Final
				// draft  final' yields two labels, one draft and one final; each becomes its own
				// tag with the given IsGlobal, and tags the pane already has are skipped.
				IEnumerable<string> labels = add.Label.Split(new char[] { ' ' },
					StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.OrdinalIgnoreCase);
				
				foreach (string label in labels)
				{
					Model.Tag tag = new Model.Impl.TagImpl(label, add.IsGlobal);

					if (!HasTag(tag))
					{
						if (update == null)
							update = new Model.DocumentUpdate();

						update.Tags.Add(tag);
					}
				}

				// One update carries all new tags; if every label was already present, no task is
				// queued.
				if (update != null)
					RunUpdateDocument(update);
			}

			public void RemoveTag(Model.Tag tag)
			{
				Model.DocumentUpdate update = new Model.DocumentUpdate();
				update.Tags.Remove(tag);

				RunUpdateDocument(update);
			}

			public ObservableCollection<Model.Comment> Comments
			{
				get { return (ObservableCollection<Model.Comment>)GetValue(CommentsProperty.DependencyProperty); }
				private set { SetValue(CommentsProperty, value); }
			}

			public void AddComment(string comment)
			{
				RunAddComment(comment);
			}

		#endregion

		#region Versions of the Document

			public ObservableCollection<Model.Version> Versions
			{
				get
				{
					// Loaded on first read by a direct provider call on the calling thread, not
					// through the task queue.
					if (_versions == null)
						_versions = new ObservableCollection<Model.Version>(_provider.GetVersions(Document.Id));
					
					return _versions;
				}
			}

			/// <summary>
			/// Version edits share IsUpdatingDocument with document edits, so CheckForUpdates is
			/// skipped while one runs.
			/// </summary>
			private void RunUpdateVersion(Model.Version version, Model.VersionUpdate update)
			{
				IsUpdatingDocument = true;
				_background.Run(new UpdateVersionTask(Provider, Document.Id, version, update, this,
					new BackgroundTaskComplete(OnUpdateVersionComplete)));
			}

			private void OnUpdateVersionComplete(RunWorkerCompletedEventArgs e)
			{
				IsUpdatingDocument = false;

				if (e.Error != null)
				{
					MessageBox.Show(Resources.Err_Updating_Version);
					return;
				}
				else if (!e.Cancelled)
				{
					// Serves both update and delete, whose tasks return the document's full
					// version list.
					ICollection<Model.Version> updated = (e.Result as ICollection<Model.Version>);

					if (_versions == null)
						_versions = new ObservableCollection<Model.Version>(updated);
					else
					{
						// Merges the provider's list into _versions position by position so bound
						// views keep unchanged entries: a different version at an index is moved
						// or inserted there, and an equal version whose status or note changed is
						// replaced in place. Example: local [v3,v2,v1] and provider [v3,v1] after
						// deleting v2; index 1 holds v2, so v1 is removed from index 2 and
						// inserted at 1, giving [v3,v1,v2], and the trim below drops v2.
						List<Model.Version> updatedVersions = updated.ToList();

						for (int i = 0; i < updatedVersions.Count; i++)
						{
							if (i >= _versions.Count)
							{
								Model.Version existing = _versions.FirstOrDefault(delegate(Model.Version v) { return (v.Version == updatedVersions[i].Version); });

								if (existing != null)
									_versions.Remove(existing);

								_versions.Add(updatedVersions[i]);
							}
							else
							{
								if (_versions[i].Version != updatedVersions[i].Version)
								{
									Model.Version existing = _versions.FirstOrDefault(delegate(Model.Version v) { return v.Version == updatedVersions[i].Version; });

									if (existing != null)
										_versions.Remove(existing);

									_versions.Insert(i, updatedVersions[i]);
								}
								else if (IsVersionModified(_versions[i], updatedVersions[i]))
								{
									_versions.RemoveAt(i);
									_versions.Insert(i, updatedVersions[i]);
								}
							}
						}

						// Local entries past the server's list, such as a deleted version, go.
						while (_versions.Count > updatedVersions.Count)
							_versions.RemoveAt(_versions.Count - 1);
					}
				}
			}

			/// <summary>
			/// A difference in status or note text counts as modified, as does a note present on
			/// one side only; two missing notes count as equal.
			/// </summary>
			private static bool IsVersionModified(Model.Version one, Model.Version two)
			{
				if (one.Status != two.Status)
					return true;
				else if (one.Note != null && two.Note != null && one.Note.Text != two.Note.Text)
					return true;
				else if ((one.Note == null) != (two.Note == null))
				    return true;

				return false;
			}

			public void UpdateVersionStatus(Model.Version version, Model.VersionStatus status)
			{
				// Setting the status the version already has queues nothing.
				if (version.Status != status)
				{
					Model.VersionUpdate update = new Model.VersionUpdate();
					update.Status = status;

					RunUpdateVersion(version, update);
				}
			}

			public void UpdateVersionNote(Model.Version version, Model.TextContent note)
			{
				if (note == null)
					throw new ArgumentNullException("Note cannot be null");
				else if (version.Note == null || version.Note.Text != note.Text)
				{
					// Reached only when the text differs or the version has no note yet, so an
					// identical note queues nothing.
					Model.VersionUpdate update = new Model.VersionUpdate();
					update.Note = note;

					RunUpdateVersion(version, update);
				}
			}

			private void RunDeleteVersion(Model.Version version)
			{
				IsUpdatingDocument = true;
				_background.Run(new DeleteVersionTask(Provider, Document.Id, version, this,
					new BackgroundTaskComplete(OnUpdateVersionComplete)));
			}

			public void DeleteVersion(Model.Version version)
			{
				// The version shown as Document cannot be deleted; the comparison is on the
				// Version value.
				if (version == null)
					throw new ArgumentNullException("Note cannot be null");
				else if (version.Version == Document.Version)
					throw new ArgumentOutOfRangeException("Cannot delete the current version");

				RunDeleteVersion(version);
			}

		#endregion

		#region Document Transactions

			private void RunCheckForUpdates()
			{
				IsUpdatingDocument = true;
				DateTime? lastComment = null;
				
				// The newest comment date is passed only when there are at least two comments;
				// with zero or one, null is passed.
				if (Comments != null && Comments.Count > 1)
					lastComment = Comments.Max(delegate(Model.Comment comment) { return comment.Date; });

				_background.Run(new CheckForUpdatesTask(Provider, Document.Id, lastComment, this,
					new BackgroundTaskComplete(OnCheckForUpdatesComplete)));
			}

			private void OnCheckForUpdatesComplete(RunWorkerCompletedEventArgs e)
			{
				IsUpdatingDocument = false;

				if (e.Error != null)
				{
					MessageBox.Show(Resources.Err_Updating_Document);
					return;
				}
				else if (!e.Cancelled)
				{
					CheckForUpdatesTask.Result result = (e.Result as CheckForUpdatesTask.Result);

					// The document goes through the same version check as a watch, so a changed
					// version sets Conflict instead of replacing Document; comments are merged by
					// Id.
					ApplyUpdatedDocument(result.Document);
					ApplyUpdatedComments(result.Comments);
				}
			}

			public void CheckForUpdates()
			{
				// IsUpdatingDocument is set by document, version, check and increment tasks, so no
				// check is queued while any of them runs.
				if (!IsUpdatingDocument)
					RunCheckForUpdates();
			}

			private void RunIncrementMajorVersion()
			{
				IsUpdatingDocument = true;
				// The current VersionKey is sent with the request; a DocumentModifiedException
				// from the provider is handled in the completion handler below.
				_background.Run(new IncrementMajorVersionTask(Provider, Document.Id, Document.VersionKey, this,
					new BackgroundTaskComplete(OnIncrementMajorVersionComplete)));
			}

			private void OnIncrementMajorVersionComplete(RunWorkerCompletedEventArgs e)
			{
				IsUpdatingDocument = false;

				if (e.Error != null)
				{
					// A DocumentModifiedException carries the provider's newer document, which
					// ApplyUpdatedDocument treats like a watched change, setting Conflict when the
					// version differs.
					if (e.Error is DocumentModifiedException)
					{
						DocumentModifiedException ex = (e.Error as DocumentModifiedException);
						ApplyUpdatedDocument(ex.Modified);
					}
					else
						MessageBox.Show(Resources.Err_Updating_Document);

					return;
				}
				else if (!e.Cancelled)
					Document = (e.Result as Model.Document);
			}

			public void IncrementMajorVersion()
			{
				RunIncrementMajorVersion();
			}

		#endregion
	}
}
