/*
 * Exposes a user's details as read-only dependency properties a view can bind to. Setting User
 * starts the flow: a full User is taken as is, null clears everything, and a brief with a
 * different Id shows its name at once and queues a LoadUserTask that asks the Provider for the
 * full record. When that task finishes, OnLoadUserComplete stores the result in FullUser, whose
 * change callback copies each field into its own property or resets them all to defaults.
 * IsLoading is set when a load is queued and cleared when a completion handler runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;


namespace Novell.Collaboration.UX.ViewModel
{
	public class UserDetailsViewModel : DependencyObject
	{
		/// <summary>
		/// Source of full user records, handed to each LoadUserTask; it is only used when a brief
		/// rather than a full user is set.
		/// </summary>
		protected Provider _provider;
		/// <summary>
		/// Each view model owns its own queue, and every load it starts goes through it.
		/// </summary>
		protected BackgroundTaskQueue _background = new BackgroundTaskQueue ();


		public UserDetailsViewModel (Provider provider)
		{
			_provider = provider;
		}


		/// <summary>
		/// Defaults to null; every change is forwarded to the instance OnUserChanged so the details
		/// stay in step with the selection.
		/// </summary>
		public static DependencyProperty UserProperty
			= DependencyProperty.Register ("User",
				typeof (UserBrief),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (null, new PropertyChangedCallback (OnUserChanged)));

		private static void OnUserChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			((UserDetailsViewModel)obj).OnUserChanged (e.NewValue as UserBrief, e.OldValue as UserBrief);
		}

		/// <summary>
		/// Takes either a brief or a full User, because User is handled as a kind of UserBrief in
		/// OnUserChanged.
		/// </summary>
		public UserBrief User
		{
			get { return (UserBrief) GetValue (UserProperty); }
			set { SetValue (UserProperty, value); }
		}

        /// <summary>
        /// Carries the provider and id into the background work; the target and completion callback
        /// are handed to DispatchedBackgroundTask.
        /// </summary>
        private class LoadUserTask : DispatchedBackgroundTask
        {
            protected Provider _provider;
            protected string _userId;

            public LoadUserTask(Provider provider, string userId, DependencyObject target, BackgroundTaskComplete completed)
                : base(target, completed)
            {
                _provider = provider;
                _userId = userId;
            }

            /// <summary>
            /// Whatever GetUser returns becomes the result; OnLoadUserComplete keeps it only if it
            /// is a User.
            /// </summary>
            public override object Perform()
            {
                return _provider.GetUser(_userId);
            }
        }
    
        /// <summary>
        /// Picks one of four cases, for example a brief with Id "a" while FullUser already has Id
        /// "a" changes nothing and starts no reload.
        /// </summary>
        void OnUserChanged (UserBrief newValue, UserBrief oldValue)
		{
            if (newValue is User)
            {
                FullUser = newValue as User;
            }
            else if (newValue == null)
            {
                // A cleared user clears every field.
                FullUser = null;
            }
            else if (FullUser == null || FullUser.Id != newValue.Id)
            {
                // FullUser is cleared before Name is set, because clearing it resets every field,
                // Name included; in the other order the brief's name would be wiped.
                FullUser = null;

                // set our temporary name from the brief
                Name = newValue.Name;
                // Until the load returns, only Name is filled and the other fields keep their
                // defaults.
                RunLoadFullUser(newValue.Id);
            }
		}

        private void RunLoadFullUser(string userId)
        {
            // Set before queueing, so the view shows the loading state even if the task finishes
            // at once.
            IsLoading = true;
            _background.Run(new LoadUserTask (_provider, userId, this, OnLoadUserComplete));
        }

        /// <summary>
        /// IsLoading is cleared on every outcome, but FullUser is only replaced by a successful,
        /// uncancelled User result; after an error the brief's name stays and the rest remain
        /// defaults.
        /// </summary>
        private void OnLoadUserComplete(RunWorkerCompletedEventArgs e)
        {
            IsLoading = false; 
            
            if (e.Error == null && !e.Cancelled  && e.Result is User)
            {
                FullUser = e.Result as User;
            }
        }
    
        /// <summary>
        /// The change callback on this key keeps all display fields in sync with the full record.
        /// </summary>
        public static DependencyPropertyKey FullUserProperty
			= DependencyProperty.RegisterReadOnly ("FullUser",
				typeof (User),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (null,
                new PropertyChangedCallback(OnFullUserChanged)));

		private static void OnFullUserChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			((UserDetailsViewModel)obj).OnFullUserChanged(e.NewValue as User, e.OldValue as User);
		}

        /// <summary>
        /// Copies every field from a full user, or resets each property to its registered default
        /// when the user is null.
        /// </summary>
        void OnFullUserChanged(User newValue, User oldValue)
		{
            if (newValue != null)
			{
                // A missing photo restores the default image rather than leaving the property
                // null.
                if (newValue.Photo != null)
                {
                    Photo = newValue.Photo;
                }
                else
                {
                    ClearPhoto ();
                }
                Name = newValue.Name;
                Department = newValue.Department;
                Email = newValue.Email;
                JobTitle = newValue.JobTitle;
                Location = newValue.Location;
                Manager = newValue.Manager;
                // A new UserPhoneNumbers wrapper is built from the record's numbers on each
                // change.
                Phone = new UserPhoneNumbers (newValue.PhoneNumbers);
                Status = newValue.Status;
                Url = newValue.Url;
			}
			else
			{
				// ClearValue returns each property to its metadata default: "" for the strings,
				// null for Phone and Status, and the default image for Photo.
				ClearValue (PhotoProperty);
				ClearValue (NameProperty);
				ClearValue (DepartmentProperty);
				ClearValue (EmailProperty);
				ClearValue (JobTitleProperty);
				ClearValue (LocationProperty);
				ClearValue (ManagerProperty);
				ClearValue (PhoneProperty);
				ClearValue (StatusProperty);
				ClearValue (UrlProperty);
			}
		}

        /// <summary>
        /// Read through the key's DependencyProperty; only this class can write it, since the
        /// setter needs the key.
        /// </summary>
        public User FullUser
		{
            get { return (User) GetValue (FullUserProperty.DependencyProperty); }
            private set { SetValue (FullUserProperty, value); }
		}

        /// <summary>
        /// False until RunLoadFullUser queues a load, and false again once its completion handler
        /// runs.
        /// </summary>
        public static DependencyPropertyKey IsLoadingProperty
			= DependencyProperty.RegisterReadOnly ("IsLoading",
				typeof (bool),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (false));

        public bool IsLoading
        {
            get { return (bool) GetValue (IsLoadingProperty.DependencyProperty); }
            private set { SetValue (IsLoadingProperty, value); }
        }

        /// <summary>
        /// Defaults to a relative image path, which ClearPhoto and a photo-less user restore.
        /// </summary>
        public static DependencyPropertyKey PhotoProperty
			= DependencyProperty.RegisterReadOnly ("Photo",
				typeof (Uri),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (new Uri ("Images/userphoto.png", UriKind.Relative)));

		public Uri Photo
		{
			get { return (Uri) GetValue (PhotoProperty.DependencyProperty); }
			private set { SetValue (PhotoProperty, value); }
		}

        public void ClearPhoto()
        {
            ClearValue (PhotoProperty);
        }

        /// <summary>
        /// Filled from the brief while a load runs, then overwritten by the full record's name.
        /// </summary>
        public static DependencyPropertyKey NameProperty
			= DependencyProperty.RegisterReadOnly ("Name",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string Name
		{
			get { return (string) GetValue (NameProperty.DependencyProperty); }
			private set { SetValue (NameProperty, value); }
		}

        public static DependencyPropertyKey DepartmentProperty
			= DependencyProperty.RegisterReadOnly ("Department",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string Department
		{ 
			get { return (string) GetValue (DepartmentProperty.DependencyProperty); }
			private set { SetValue (DepartmentProperty, value); }
		}

        public static DependencyPropertyKey EmailProperty
			= DependencyProperty.RegisterReadOnly ("Email",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string Email
		{
			get { return (string) GetValue (EmailProperty.DependencyProperty); }
			private set { SetValue (EmailProperty, value); }
		}

        public static DependencyPropertyKey JobTitleProperty
			= DependencyProperty.RegisterReadOnly ("JobTitle",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string JobTitle
		{
			get { return (string) GetValue (JobTitleProperty.DependencyProperty); }
			private set { SetValue (JobTitleProperty, value); }
		}

        public static DependencyPropertyKey LocationProperty
			= DependencyProperty.RegisterReadOnly ("Location",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string Location
		{
			get { return (string) GetValue (LocationProperty.DependencyProperty); }
			private set { SetValue (LocationProperty, value); }
		}

        public static DependencyPropertyKey ManagerProperty
			= DependencyProperty.RegisterReadOnly ("Manager",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string Manager
		{
			get { return (string) GetValue (ManagerProperty.DependencyProperty); }
			private set { SetValue (ManagerProperty, value); }
		}

        /// <summary>
        /// Null until a full user is applied, so bound views must allow for a missing value.
        /// </summary>
        public static DependencyPropertyKey PhoneProperty
			= DependencyProperty.RegisterReadOnly ("Phone",
				typeof (UserPhoneNumbers),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (null));

		public UserPhoneNumbers Phone
		{
			get { return (UserPhoneNumbers) GetValue (PhoneProperty.DependencyProperty); }
			private set { SetValue (PhoneProperty, value); }
		}

        /// <summary>
        /// Null by default, like Phone, rather than an empty string.
        /// </summary>
        public static DependencyPropertyKey StatusProperty
			= DependencyProperty.RegisterReadOnly ("Status",
				typeof (TextContent),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (null));

		public TextContent Status
		{
			get { return (TextContent) GetValue (StatusProperty.DependencyProperty); }
			private set { SetValue (StatusProperty, value); }
		}

        /// <summary>
        /// Empty string by default, like the other text fields.
        /// </summary>
        public static DependencyPropertyKey UrlProperty
			= DependencyProperty.RegisterReadOnly ("Url",
				typeof (string),
				typeof (UserDetailsViewModel),
				new PropertyMetadata (""));

		public string Url
		{
			get { return (string) GetValue (UrlProperty.DependencyProperty); }
			private set { SetValue (UrlProperty, value); }
		}


    }
}
