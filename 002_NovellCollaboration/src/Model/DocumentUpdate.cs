/*
 * Describes a partial change to a document, where each part counts as modified only once it is
 * set. A null title or description means that part is untouched, and an empty nullable means the
 * lock state or rating is untouched. Tag changes are kept as separate lists of tags to add and to
 * remove.
 */
using System.Collections.Generic;

namespace Novell.Collaboration.Model
{
  public class DocumentUpdate
  {
      #region Private Data

      protected string _title;
      protected TextContent _description;
      protected bool? _locked = null;
      protected int? _rating = null;
      protected TagUpdate _tags;

      #endregion

      #region Public Members

      public string Title
      {
          get { return _title; }
          set { _title = value; }
      }

      public bool IsTitleModified
      {
          get
          {
              // Setting Title to null reads as unmodified, so a null title cannot be sent as a
              // change.
              return _title != null;
          }
      }

      public TextContent Description
      {
          get { return _description; }
          set { _description = value; }
      }

      public bool IsDescriptionModified
      {
          get { return _description != null; }
      }

      public bool Locked
      {
          // Throws InvalidOperationException if never set; check IsLockedModified first.
          get { return _locked.Value; }
          set { _locked = value; }
      }

      public bool IsLockedModified
      {
          get { return _locked.HasValue; }
      }

      public int Rating
      {
          // An unset rating reads as 0, the same as an explicit 0; IsRatingModified tells the two
          // apart.
          get { return (_rating.HasValue) ? _rating.Value : 0; }
          set { _rating = value; }
      }

      public bool IsRatingModified
      {
          get { return _rating.HasValue; }
      }

      public TagUpdate Tags
      {
          get { 
              // Reading Tags creates the TagUpdate, but that alone does not mark tags modified;
              // AreTagsModified also needs a non-empty list.
              if (_tags == null)
                  _tags = new TagUpdate();

              return _tags; 
          }
      }

      public bool AreTagsModified
      {
          get { return _tags != null && (_tags.AreTagsAdded || _tags.AreTagsRemoved); }
      }

      public class TagUpdate
      {
          protected List<Tag> _addtags;
          protected List<Tag> _remtags;

          public List<Tag> Added
          {
              get
              {
                  if (_addtags == null)
                      _addtags = new List<Tag>();

                  return _addtags;
              }
          }

          public bool AreTagsAdded
          {
              get
              {
                  return _addtags != null && _addtags.Count > 0;
              }
          }

          public List<Tag> Removed
          {
              get {
                  if (_remtags == null)
                      _remtags = new List<Tag>();

                  return _remtags; 
              }
          }

          public bool AreTagsRemoved
          {
              get
              {
                  return _remtags != null && _remtags.Count > 0;
              }
          }

          public void Add(Tag tag)
          {
            Added.Add(tag);
          }

          public void Remove(Tag tag)
          {
            // Tags are only appended, so duplicates are kept, and adding then removing the same
            // tag leaves it in both lists.
            Removed.Add(tag);
          }
      }

      #endregion

  }
}
