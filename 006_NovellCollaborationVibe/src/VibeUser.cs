/*
 * Wraps a service user record as a model user. Phone numbers are collected once in the
 * constructor, while department, job title, location and manager are looked up in the custom
 * string fields on each read. The photo attachment is found by matching the first 'picture' value
 * against attachment file names. Photo and Status stay null until internal code sets them.
 */
using System;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using System.Collections.Generic;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	public class VibeUser : Novell.Collaboration.Model.User, UserBrief
	{
		protected Novell.Collaboration.Vibe.Service.User _user;
		protected TextContent _status;
		protected Uri _photo;
		protected List<PhoneNumber> _phonelist;
		
		public VibeUser(Novell.Collaboration.Vibe.Service.User user) : base()
		{
			this._user = user;
			_phonelist = new List<PhoneNumber>();
			// Only mobilePhone, workPhone and skypeId fields with a non-empty value become
			// entries, in field order; a user with an empty workPhone and a filled mobilePhone
			// gets a single Mobile entry.
			foreach (Novell.Collaboration.Vibe.Service.CustomStringField pair in _user.customStringFields)
			{
				if (pair.value != null && pair.value.Length > 0)
				{
					if (pair.name == "mobilePhone")
					{
						_phonelist.Add(new PhoneNumberImpl(PhoneType.Mobile, pair.value));
					}
					else if (pair.name == "workPhone")
					{
						_phonelist.Add(new PhoneNumberImpl(PhoneType.Work, pair.value));
					}
					else if (pair.name == "skypeId")
					{
						_phonelist.Add(new PhoneNumberImpl(PhoneType.Skype, pair.value));
					}
				}
			}
		}
		
		internal Attachment PhotoAttachment
		{
			get {
				Attachment photo = null;
				// Null unless both lists exist, the first 'picture' field has at least one value,
				// and an attachment has exactly that file name; later 'picture' fields are never
				// examined.
				if (this._user.customStringArrayFields != null && this._user.attachmentsField != null)
				{
					string photoFileName = null;
					foreach(CustomStringArrayField pair in this._user.customStringArrayFields)
					{
						if (pair.name == "picture")
						{
							if (pair.values == null || pair.values.Length == 0)
								break;
							
							photoFileName = pair.values[0];
							break;
						}
					}
				
					// if we found a filename, find the attachment that corresponds to it
					if (photoFileName != null)
					{
						foreach(Attachment attach in this._user.attachmentsField.attachments)
						{
							if (attach.fileName == photoFileName)
							{
								photo = attach;
								break;
							}
						}
					}
				}
				
				return photo;
			}
		}
		
		public VibePhotoId PhotoId
		{
			get {
				// Needs both a workspace id and a matched attachment, and the user id must then
				// have a value.
				VibePhotoId id = null;
				Attachment photo = this.PhotoAttachment;
				if ((this._user.workspaceId != null) && photo != null)
				{
					id = new VibePhotoId(this._user.id.Value, photo);
				}
				
				return id;
			}
		}
		
		protected String GetCustomString(String name)
		{
			// Returns the first field with that name, whose value may be empty; null means no such
			// field.
			String value = null;
			foreach(CustomStringField pair in this._user.customStringFields)
			{
				if (pair.name == name)
				{
					value = pair.value;
					break;
				}
			}
			
			return value;
		}
		
		#region User
		/// <summary>
		/// Id is the login name, while Name is the display title.
		/// </summary>
		public string Id {
			get {
				return this._user.name;
			}
		}
		
		public string Name {
			get {
				return this._user.title;
			}
		}
		
		public string Department {
			get {
				return this.GetCustomString("department");
			}
		}
		
		public string Email {
			get {
				return this._user.emailAddress;
			}
		}

		public string JobTitle {
			get {
				return this.GetCustomString("jobTitle");
			}
		}
		
		public string Location {
			get {
				return this.GetCustomString("location");
			}
		}
		
		public string Manager {
			get {
				return this.GetCustomString("manager");
			}
		}
		
		public ICollection<PhoneNumber> PhoneNumbers {
			get { return this._phonelist; }
		}
		
		public Uri Photo {
			get {
				return this._photo;
			}
			internal set {
				this._photo = value;
			}
		}
		
		public TextContent Status {
			get {
				return this._status;
			}
			internal set {
				this._status = value;
			}
		}
		
		public string Url {
			get { return this._user.permaLink; }
		}
		#endregion
	}
}
