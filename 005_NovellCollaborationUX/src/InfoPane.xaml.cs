/*
 * Code-behind for a WPF pane that shows one document's details from an InfoPaneViewModel taken
 * from its DataContext: title and description, comments, tags, versions and users. It exposes
 * static routed commands for its elements to bind, and handles them in Can/On pairs: each Can
 * method checks that a model and a parameter of the right type exist before enabling, so the
 * matching On method can use them without further checks. Title, description and version-note
 * edits go through one modal edit dialog that is positioned under an element and announced through
 * DialogOpening before it is shown. Compare and promote close the version popup first, then queue
 * the application command on the dispatcher.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Novell.Collaboration.UX.Commands;
using Novell.Collaboration.UX.ViewModel;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.UX.Properties;
using System.Windows.Controls.Primitives;
using Novell.Collaboration.UX.Converters;

namespace Novell.Collaboration.UX
{
    public partial class InfoPane : UserControl
    {
        /// <summary>
        /// Receives the dialog about to be shown and whether it is modeless; ShowEditDialog always
        /// passes false.
        /// </summary>
        public delegate void DialogOpeningHandler(Window dlg, bool modeless);

        /// <summary>
        /// Raised just before each edit dialog is shown, and only if something has subscribed.
        /// </summary>
        public event DialogOpeningHandler DialogOpening;

        // the Open Link command is owned by us, several elements with references contained here will bind to this command
        public static RoutedCommand OpenDocumentLink = new WrappedDocumentCommand(Commands.ApplicationCommands.OpenDocumentLink);

        // the Open Shortcut manually assigned to a document
        public static RoutedCommand OpenLocation = new WrappedLocationCommand(Commands.ApplicationCommands.OpenLocation);

        // the Open Version Link command is owned by us, several elements with references contained here will bind to this command
        public static RoutedCommand OpenVersion = new WrappedVersionCommand(Commands.ApplicationCommands.OpenVersion);

        /// <summary>
        /// Plain routed commands with no wrapped application command behind them; what they do
        /// comes only from the handlers bound to them.
        /// </summary>
        public static RoutedCommand CompareVersion = new RoutedCommand();
        public static RoutedCommand AddComment  = new RoutedCommand();
        public static RoutedCommand AddTag = new RoutedCommand();
        public static RoutedCommand RemoveTag = new RoutedCommand();
        public static RoutedCommand ShowVersionPopup = new RoutedCommand();
        public static RoutedCommand DeleteVersion = new RoutedCommand();
        public static RoutedCommand PromoteVersionToCurrent = new RoutedCommand();
        public static RoutedCommand EditVersionNote = new RoutedCommand();
        public static RoutedCommand ClearVersionStatus = new RoutedCommand();
        public static RoutedCommand MarkVersionOfficial = new RoutedCommand();
        public static RoutedCommand MarkVersionDraft = new RoutedCommand();
        public static RoutedCommand MarkVersionObsolete = new RoutedCommand();
        public static RoutedCommand IncrementMajorVersion = new RoutedCommand();
        /// <summary>
        /// Null whenever DataContext is not an InfoPaneViewModel; the Can handlers check this, the
        /// On handlers assume it is set.
        /// </summary>
        protected InfoPaneViewModel _model;
        /// <summary>
        /// Built lazily by UserPopup and reset to null on every DataContext change.
        /// </summary>
        protected UserPopup _userpopup;

        /// <summary>
        /// The first access reads _model.Provider, so it must only be used while a model is set.
        /// </summary>
        protected UserPopup UserPopup
        {
            get
            {
                if (_userpopup == null)
                {
                    // Built on first use with the current view model's provider; a model change
                    // drops it, so a shared pane looks users up on the activated document's account.
                    _userpopup = new UserPopup(_model.Provider);
                    _userpopup.Placement = PlacementMode.Custom;
                    // Right-aligns the user popup under its target the same way as the version
                    // popup.
                    _userpopup.CustomPopupPlacementCallback = RightAlignPopup;
                }
                return _userpopup;
            }
        }

        public InfoPane()
        {
            // Subscribed before InitializeComponent, so a DataContext assigned while the XAML
            // loads is still seen.
            DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged); 
            InitializeComponent();
        }        
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is InfoPaneViewModel)
            {
                _model = DataContext as InfoPaneViewModel;
            }
            else
            {
                _model = null;
            }
            _userpopup = null;
        }

        /// <summary>
        /// CanExecute keeps its default of false unless the parameter is a string of at least one
        /// character, so an empty box gives false.
        /// </summary>
        private void CanAddComment(object sender, CanExecuteRoutedEventArgs e) 
        {
            var canExecute = _model != null && e.Parameter != null && e.Parameter is string;
            if (canExecute)
            {
                var text = e.Parameter as string;
                e.CanExecute = text.Length > 0;
            }                
        }
        
        private void OnAddComment(object sender, ExecutedRoutedEventArgs e)
        {            
            _model.AddComment(e.Parameter as string);
            // Cleared only after the text has been handed to the model.
            txtAddComment.Clear();            
        }

        private void CanAddTag(object sender, CanExecuteRoutedEventArgs e) 
        {
            var canExecute = _model != null && e.Parameter != null && e.Parameter is AddTagViewModel;
            if (canExecute)
            {
                var vm = e.Parameter as AddTagViewModel;
                // The tag view model gets the document's current tags on every query, so its
                // IsValid check judges against them.
                vm.Tags = _model.Tags;
                e.CanExecute = vm.IsValid;
            }           
        }
        
        private void OnAddTag(object sender, ExecutedRoutedEventArgs e)
        {
            // clone it
            var tag = new TagImpl(e.Parameter as Tag);
            _model.AddTag(tag);
            txtAddTag.Clear();
        }
        
        private void OnTagPopupOpened(object sender, EventArgs e)
        {
            // Focuses the box as the tag popup opens, so typing goes straight into it.
            txtAddTag.Focus();
        }

        private void OnTagPopupClosed(object sender, EventArgs e)
        {
            // Clearing on close drops text typed into a popup that was dismissed without adding.
            txtAddTag.Clear();
        }

        private void CanRemoveTag(object sender, CanExecuteRoutedEventArgs e)
        {
            var canExecute = _model != null && e.Parameter != null && e.Parameter is Tag;
            if (canExecute)
            {
                var tag = e.Parameter as Tag;
                // Enabled only for a tag the model reports as present on the document.
                e.CanExecute = _model.HasTag(tag);
            }
        }

        private void OnRemoveTag(object sender, ExecutedRoutedEventArgs e)
        {
            _model.RemoveTag(e.Parameter as Tag);
        }        

        /// <summary>
        /// Shows a modal EditDialog whose right edge lines up with the right edge of position and
        /// whose top sits at its bottom edge, and calls OnAccepted when the editor accepts changes.
        /// PointToScreen gives physical pixels while Left and Top are device-independent units, so
        /// the point is scaled back by the display's DPI; at 144 dpi (M11 = 1.5) a screen X of 1500
        /// becomes 1500 * 96 / 144 = 1000.
        /// </summary>
        private void ShowEditDialog(string title, bool isTitleReadOnly, TextContent description, bool isDescriptionReadOnly, FrameworkElement position, EditDialog.EditorChangesAcceptedHandler OnAccepted)
        {
            var dlg = new EditDialog();
            dlg.Editor.IsTitleReadOnly = isTitleReadOnly;
            dlg.Editor.Title = title;
            dlg.Editor.IsDescriptionReadOnly = isDescriptionReadOnly;
            dlg.Editor.Description = description;
            dlg.EditorChangesAccepted += OnAccepted;

            // calculate right edge of parent in screen coordinates
            var p = position.PointToScreen(new Point(position.ActualWidth - dlg.Width, position.ActualHeight));

            // Null when the element is not connected to a presentation source, in which case the
            // unscaled pixel values are used.
            var source = PresentationSource.FromVisual(position);

            if (source != null)
            {
                // convert from pixels to device independent units (standard measure for dpi is 96 pixels per inch)
                Point dpi = new System.Windows.Point(96.0 * source.CompositionTarget.TransformToDevice.M11, 96.0 * source.CompositionTarget.TransformToDevice.M22);
                dlg.Left = p.X * 96.0 / dpi.X;
                dlg.Top = p.Y * 96.0 / dpi.Y;
            }
            else
            {
                dlg.Left = p.X;
                dlg.Top = p.Y;
            }
            
            // see if there's anything listening
            if (DialogOpening != null)
            {
                // this dialog is modal
                DialogOpening(dlg, false);
            }
            // Blocks until the dialog closes; the accepted handler runs from inside this call.
            dlg.ShowDialog();
        }

        private void OnEditDescription(object sender, RoutedEventArgs e)
        {
            // Title and description share one read-only flag, set when the document's rights do
            // not allow modifying attributes.
            var isReadOnly = _model.Document.Rights.CanModifyAttributes == false;            
            ShowEditDialog(_model.Title, isReadOnly, _model.Description, isReadOnly, DescriptionGrid, OnDescriptionChangesAccepted);
        }

        private void OnDescriptionChangesAccepted(Editor editor)
        {
            // Writes both values back to the model whether or not the user changed them.
            _model.Title = editor.Title;
            _model.Description = editor.Description;
        }

        private void CanShowVersionPopup(object sender, CanExecuteRoutedEventArgs e) 
        {
            // Disabled when there is no document or it does not support versions.
            e.CanExecute = _model != null && _model.Document != null && _model.Document.CanVersion;
        }

        private void OnShowVersionPopup(object sender, ExecutedRoutedEventArgs e)
        {
            // The version list is refilled from the model each time the popup opens.
            _versionlist.Versions = _model.Versions;

            // right align the popup so it doesn't go off the side like it does by default
            _versionpopup.CustomPopupPlacementCallback = RightAlignPopup;
            _versionpopup.IsOpen = true;
        }

        /// <summary>
        /// Example: offset (0,0), target 100 by 20, popup width 300 gives p1 at (-200, 20), under
        /// the target with right edges aligned. The second placement is the popup's own offset, for
        /// when the first does not fit on screen.
        /// </summary>
        public CustomPopupPlacement[] RightAlignPopup(Size popupSize, Size targetSize, Point offset)
        {
            // pushes the panel to the left if necessary as to not run off the screen
            var p1 = new CustomPopupPlacement(new Point(offset.X + targetSize.Width - popupSize.Width, offset.Y + targetSize.Height), PopupPrimaryAxis.Vertical);

            // but if there's no space go back to where we started            
            var p2 = new CustomPopupPlacement(offset, PopupPrimaryAxis.Vertical);

            return new CustomPopupPlacement[] { p1, p2 };
        }        

        private void CanDeleteVersion(object sender, CanExecuteRoutedEventArgs e)
        {
            var version = e.Parameter as Model.Version;
            // The version equal to the model's current version cannot be deleted, and any other
            // needs rights to modify the document.
            e.CanExecute = version != null && _model != null && version.Version != _model.Version && _model.Document.Rights.CanModifyDocument;
        }

        private void OnDeleteVersion(object sender, ExecutedRoutedEventArgs e)
        {
            var version = e.Parameter as Model.Version;

            var title = Properties.Resources.Prompt_Delete_Version_Caption;
            // The prompt names the version number and the document's filename.
            var msg = string.Format(Properties.Resources.Prompt_Delete_Version_Message, version.Version, _model.Document.Filename);

            var res = MessageBox.Show(msg, title, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (res == MessageBoxResult.OK)
            {
                // Deletion happens only on OK; Cancel or closing the box leaves the version
                // untouched.
                _model.DeleteVersion(version);
            }
        }        

        private void CanEditVersionNote(object sender, CanExecuteRoutedEventArgs e)
        {
            var version = e.Parameter as Model.Version;
            // Any version may be opened, even without edit rights; those rights only decide
            // whether the note is read-only.
            e.CanExecute = version != null && _model != null;
        }
        private void OnEditVersionNote(object sender, ExecutedRoutedEventArgs e)
        {
            var version = e.Parameter as Model.Version;

            // use title as pseudo tooltip to allow the user to see the entire text when it gets cut off
            var title = string.Format("v{0}: {1}", version.Version, _model.Title);
            var isReadOnly = _model.Document.Rights.CanModifyDocument == false;
            // The title is always read-only, and the note can be edited only with rights to modify
            // the document. On accept, the edited description becomes the note of the captured
            // version.
            ShowEditDialog(title, true, version.Note, isReadOnly, _versionbtn, editor => _model.UpdateVersionNote(version, editor.Description));
        }

        private void CanPromoteVersionToCurrent(object sender, CanExecuteRoutedEventArgs e)
        {
            Model.Version version = e.Parameter as Model.Version;
            // The same local rules as delete, after which the application command's own CanExecute
            // has the final say.
            e.CanExecute = version != null && _model != null && version.Version != _model.Version && _model.Document.Rights.CanModifyDocument;

            if (e.CanExecute)
            {
                var args = new VersionCommandArgs(_model.Provider, _model.Document, version);
                var cmd = Commands.ApplicationCommands.PromoteVersionToCurrent;
                e.CanExecute = cmd.CanExecute(args, sender as IInputElement);
            }
        }

        private void OnPromoteVersionToCurrent(object sender, ExecutedRoutedEventArgs e)
        {
            Model.Version version = e.Parameter as Model.Version;

            VersionCommandArgs args = new VersionCommandArgs(_model.Provider, _model.Document, version);
            RoutedCommand cmd = Commands.ApplicationCommands.PromoteVersionToCurrent;

            // CanExecute is checked again at execute time, because state may have changed since
            // the last query.
            if (cmd.CanExecute(args, sender as IInputElement))
            {
                // hide the popup without animation, then restore it for the popup's next opening
                var old = _versionpopup.PopupAnimation;
                // Animation is switched off only for this close and restored straight after, so
                // the next opening still animates.
                _versionpopup.PopupAnimation = PopupAnimation.None;
                _versionpopup.IsOpen = false;
                _versionpopup.PopupAnimation = old;

                // run this command after the caller has no more use for the version popup
                Dispatcher.Invoke(new Action(() => cmd.Execute(args, sender as IInputElement)), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }

        private void CanExecuteAppCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (_model != null && e.Parameter != null)
            {
                // WrappedCommand decides using the model's provider; without a model or a
                // parameter the command is disabled.
                WrappedCommand.CanExecute(_model.Provider, sender, e);
            }
            else
            {
                e.CanExecute = false;
            }
        }        
        
        private void OnExecuteAppCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (_model != null && e.Parameter != null)
            {
                // Does nothing without a model or a parameter, since the command has nothing to
                // act on.
                WrappedCommand.Execute(_model.Provider, sender, e);
            }
        }        

        private void CanCompareVersion(object sender, CanExecuteRoutedEventArgs e)
        {
            Model.Version version = e.Parameter as Model.Version;
            // Unlike delete and promote, comparing needs no modify rights, but the current version
            // cannot be compared with itself.
            e.CanExecute = version != null && _model != null && version.Version != _model.Version;
            if (e.CanExecute)
            {
                var args = new VersionCommandArgs(_model.Provider, _model.Document, version);
                var cmd = Commands.ApplicationCommands.CompareVersion;                
                e.CanExecute = cmd.CanExecute(args, sender as IInputElement);
            }
        }

        private void OnCompareVersion(object sender, ExecutedRoutedEventArgs e)
        {
            Model.Version version = e.Parameter as Model.Version;
            
            VersionCommandArgs args = new VersionCommandArgs(_model.Provider, _model.Document, version);
            RoutedCommand cmd = Commands.ApplicationCommands.CompareVersion;

            if (cmd.CanExecute(args, sender as IInputElement))
            {
                // hide the popup without animation,  we don't want the user to see any delay after launching compare and the popup's collapse animation
                var old = _versionpopup.PopupAnimation;
                _versionpopup.PopupAnimation = PopupAnimation.None;
                _versionpopup.IsOpen = false;
                _versionpopup.PopupAnimation = old;

                // run this command after the caller has no more use for the version popup
                Dispatcher.Invoke(new Action(() => cmd.Execute(args, sender as IInputElement)), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }

        private void CanUpdateVersionStatus(object sender, CanExecuteRoutedEventArgs e)
        {
            var version = e.Parameter as Model.Version;
            // Status changes need only a version and modify rights, so the current version may
            // also be changed.
            e.CanExecute = version != null && _model != null && _model.Document.Rights.CanModifyDocument;
        }

        private void OnClearVersionStatus(object sender, ExecutedRoutedEventArgs e)
        {
            // Each status command maps to one VersionStatus value and passes it through
            // OnUpdateVersionStatus.
            OnUpdateVersionStatus(e.Parameter as Model.Version, VersionStatus.None);
        }

        private void OnMarkVersionOfficial(object sender, ExecutedRoutedEventArgs e)
        {
            OnUpdateVersionStatus(e.Parameter as Model.Version, VersionStatus.Official);
        }

        private void OnMarkVersionDraft(object sender, ExecutedRoutedEventArgs e)
        {
            OnUpdateVersionStatus(e.Parameter as Model.Version, VersionStatus.Draft);
        }

        private void OnMarkVersionObsolete(object sender, ExecutedRoutedEventArgs e)
        {
            OnUpdateVersionStatus(e.Parameter as Model.Version, VersionStatus.Obsolete);
        }

        private void OnUpdateVersionStatus(Model.Version version, VersionStatus status)
        {
            // The change itself is made by the model.
            _model.UpdateVersionStatus(version, status);
        }       

        private void CanIncrementMajorVersion(object sender, CanExecuteRoutedEventArgs e)
        {
            // Needs a document and rights to modify it.
            e.CanExecute = _model != null && _model.Document != null && _model.Document.Rights.CanModifyDocument;
        }

        private void OnIncrementMajorVersion(object sender, ExecutedRoutedEventArgs e)
        {
            string current = _model.Version;
            // The provider computes the next major version number only so it can be shown in the
            // prompt; IncrementMajorVersion makes the actual change.
            string next = _model.Provider.NextMajorVersion(current);

            var title = Properties.Resources.Prompt_Increment_Major_Version_Caption;
            var msg = string.Format(Properties.Resources.Prompt_Increment_Major_Version_Message, _model.Document.Filename, current, next);

            var res = MessageBox.Show(msg, title, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (res == MessageBoxResult.OK)
            {
                // Runs only when the user confirms with OK.
                _model.IncrementMajorVersion();
            }
        }

        private void OnUserClick(object sender, RoutedEventArgs e)
        {
            // The clicked element's Tag is expected to hold the UserBrief to show, and the popup
            // is anchored to that element.
            var src = sender as FrameworkElement;
            UserPopup.PlacementTarget = src;
            UserPopup.User = src.Tag as UserBrief;
            UserPopup.IsOpen = true;
        }        
        
        private void OnAuthorClick(object sender, MouseEventArgs e)
        {
            // A FrameworkContentElement is not a UIElement, so its parent is used as the placement
            // target.
            var src = sender as FrameworkContentElement;
            UserPopup.PlacementTarget = src.Parent as UIElement;
            UserPopup.User = src.Tag as UserBrief;
            UserPopup.IsOpen = true;
        }
    }
}
