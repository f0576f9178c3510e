/*
 * Collects where and how to save a document: provider, location, file name, extension filter, and
 * an optional title and description. All of these live in a SaveDialogViewModel, which is also the
 * DataContext. The Accept command is enabled only while the file name is nonempty and a location
 * is chosen, and running it closes the dialog with DialogResult true. Picking the browse entry in
 * the location list opens a SelectFolder dialog over the model's current provider. After the
 * dialog closes, callers read the choices from the public properties, each of which reads the
 * model.
 */
namespace Novell.Collaboration.UX
{
    using Novell.Collaboration.Core;
    using Novell.Collaboration.Core.Recent;
    using Novell.Collaboration.Model;
    using Novell.Collaboration.Model.Impl;
    using Novell.Collaboration.UX.Util;
    using Novell.Collaboration.UX.ViewModel;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;

    public partial class SaveDialog : Window
    {
        /// <summary>
        /// Shared view model, set as DataContext; every public property of the dialog reads or
        /// writes it.
        /// </summary>
        protected SaveDialogViewModel _model;
        /// <summary>
        /// Heights remembered for the expanded and collapsed states. Each stays null until the user
        /// has sized the window manually in that state; while null, the window sizes to its
        /// content.
        /// </summary>
        protected double? _expandHeight;
        protected double? _collapseHeight;
        public static RoutedCommand Accept = new RoutedCommand();

        public SaveDialog(ICollection<OnDemandProvider> providers, FileExtensionFilter[] extensions, RecentActivityManager recentMgr, Provider srcProvider, Document srcDocument, string filename)
        {
            this._model = new SaveDialogViewModel(providers, extensions, recentMgr, srcProvider, srcDocument, filename);
            // Set before InitializeComponent so bindings created while the markup loads resolve
            // against the model from the start.
            base.DataContext = this._model;
            this.InitializeComponent();
        }

        private void CanAccept(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (((this._model.FileName != null) && (this._model.FileName.Length > 0)) && (this._model.Location != null));
        }

        private void OnAccept(object sender, ExecutedRoutedEventArgs e)
        {
            base.DialogResult = true;
        }

        private void OnLocationChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change can change whether Accept is allowed, so WPF is asked to call
            // CanAccept again.
            CommandManager.InvalidateRequerySuggested();
            if ((e.AddedItems.Count > 0) && (e.AddedItems[0] is ViewModel.SaveLocation.BrowseLocation))
            {
                SelectFolder dlg = new SelectFolder(this._model.Provider);
                dlg.Owner = this;
                if (dlg.ShowDialog() == true)
                {
                    // Only a confirmed folder becomes the browse location, tied to the same
                    // provider the folder dialog browsed.
                    this._model.SetBrowseLocation(this._model.Provider, dlg.Folder);
                }
                else
                {
                    // On cancel the selection returns to the first location instead of staying on
                    // the browse entry.
                    this._model.Location = this._model.Locations[0];
                }
            }
        }

        /// <summary>
        /// Keeps a separate height for the expanded and collapsed states. The height being left is
        /// saved only if SizeToContent is Manual, which WPF sets once the user resizes the window.
        /// With no saved height for the new state, SizeToContent.Height is used. Example: the user
        /// drags the expanded window to 600, so collapsing saves 600 as the expand height and sizes
        /// to content; expanding again restores 600.
        /// </summary>
        private void OnShowAdditionalProperties(object sender, RoutedEventArgs e)
        {
            ToggleButton button = sender as ToggleButton;
            bool isExpanding = button.IsChecked.Value;
            bool isManualSize = base.SizeToContent == SizeToContent.Manual;
            if (isExpanding)
            {
                if (isManualSize)
                {
                    this._collapseHeight = base.Height;
                }
                if (this._expandHeight.HasValue)
                {
                    base.SizeToContent = SizeToContent.Manual;
                    base.Height = this._expandHeight.Value;
                }
                else
                {
                    base.SizeToContent = SizeToContent.Height;
                }
            }
            else
            {
                if (isManualSize)
                {
                    this._expandHeight = base.Height;
                }
                if (this._collapseHeight.HasValue)
                {
                    base.SizeToContent = SizeToContent.Manual;
                    base.Height = this._collapseHeight.Value;
                }
                else
                {
                    base.SizeToContent = SizeToContent.Height;
                }
            }
        }

        public Provider Provider
        {
            get
            {
                return this._model.Provider;
            }
        }

        public Location Location
        {
            get
            {
                // Unwraps the selected list item to its Location, or returns null when nothing is
                // selected.
                return ((this._model.Location != null) ? this._model.Location.Location : null);
            }
        }

        public string FileName
        {
            get
            {
                // Reads ResultFileName while the setter writes InitialFileName, so a value set
                // here need not be the one read back.
                return this._model.ResultFileName;
            }
            set
            {
                this._model.InitialFileName = value;
            }
        }

        public FileExtensionFilter Extension
        {
            get
            {
                return this._model.ExtensionFilter;
            }
        }

        public DocumentUpdate AdditionalProperties
        {
            get
            {
                // Builds a new update on each call; a null or empty title or description leaves
                // that field unset.
                DocumentUpdate update = new DocumentUpdate();
                if ((this._model.Title != null) && (this._model.Title.Length > 0))
                {
                    update.Title = this._model.Title;
                }
                if ((this._model.Description != null) && (this._model.Description.Length > 0))
                {
                    update.Description = new PlainTextContent(this._model.Description);
                }
                return update;
            }
        }

        public RecentActivityManager RecentManager
        {
            get
            {
                return this._model.RecentManager;
            }
            set
            {
                this._model.RecentManager = value;
            }
        }
    }
}
