/*
 * Holds a tag being entered as WPF dependency properties and revalidates whenever Label, IsGlobal
 * or Tags changes, publishing the result in the read-only IsValid and ErrorText. Checks run in
 * order: empty text, underscores, punctuation, then any space-separated word matching an existing
 * tag's label, ignoring case, in the same global or personal scope.
 */
using System;
using System.Linq;
using System.Windows;
using Novell.Collaboration.Model;
using System.Collections.ObjectModel;
using Novell.Collaboration.UX.Properties;

namespace Novell.Collaboration.UX.ViewModel
{
  /// <summary>
  /// Validation is a pain.  Especially with the built in error stuff - which works okay,
  /// but is far too limiting.  Use this to add a custom binding that I can validate and display
  /// whatever I want.
  /// </summary>
  class AddTagViewModel : DependencyObject, Tag
  {
    public string Id
    {
      get { return (string) this.GetValue(IdProperty);}
      set { this.SetValue(IdProperty, value);}
    }
    public static DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(string), typeof(AddTagViewModel), new PropertyMetadata(""));

    public string Label
    {
      get { return (string)this.GetValue(LabelProperty); }
      set 
      { 
        this.SetValue(LabelProperty, value); 
      }
    }
    public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(AddTagViewModel), new PropertyMetadata("", OnLabelChanged));

    public bool IsGlobal
    {
      get { return (bool)this.GetValue(IsGlobalProperty); }
      set { 
        this.SetValue(IsGlobalProperty, value); 
      }
    }
    public static DependencyProperty IsGlobalProperty = DependencyProperty.Register("IsGlobal", typeof(bool), typeof(AddTagViewModel), new PropertyMetadata(false, OnIsGlobalChanged));

    public bool IsValid
    {
      get { return (bool)this.GetValue(IsValidProperty.DependencyProperty); }
      private set { this.SetValue(IsValidProperty, value); }
    }
    /// <summary>
    /// Read-only registration means only this class can set it, through the key; the getter reads
    /// via the key's DependencyProperty.
    /// </summary>
    private static DependencyPropertyKey IsValidProperty = DependencyProperty.RegisterReadOnly("IsValid", typeof(bool), typeof(AddTagViewModel), new PropertyMetadata(false));

    public string ErrorText
    {
      get { return (string)this.GetValue(ErrorTextProperty.DependencyProperty); }
      private set { this.SetValue(ErrorTextProperty, value); }
    }
    private static DependencyPropertyKey ErrorTextProperty = DependencyProperty.RegisterReadOnly("ErrorText", typeof(string), typeof(AddTagViewModel), new PropertyMetadata(null));

    public ObservableCollection<Tag> Tags
    {
      get { return (ObservableCollection<Tag>)this.GetValue(TagsProperty); }
      set { this.SetValue(TagsProperty, value); }
    }
    public static DependencyProperty TagsProperty = DependencyProperty.Register("Tags", typeof(ObservableCollection<Tag>), typeof(AddTagViewModel), new PropertyMetadata(null, OnTagsChanged));


    private static void OnLabelChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ((AddTagViewModel)obj).Validate(e.NewValue as string);
    }

    /// <summary>
    /// Scope decides which existing tags count as duplicates, so the current label is checked
    /// again.
    /// </summary>
    private static void OnIsGlobalChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ((AddTagViewModel)obj).Validate(((AddTagViewModel)obj).Label);
    }

    /// <summary>
    /// A new tag list can add or remove duplicates, so the label is checked again.
    /// </summary>
    private static void OnTagsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ((AddTagViewModel)obj).Validate(((AddTagViewModel)obj).Label);
    }

    private void Validate(string label)
    {
      // Empty input is invalid but gets no message, so a blank field is not shown as an error.
      if ( label == null || label.Length == 0 )
      {
        this.IsValid = false;
        this.ErrorText = null;
      }
      else if ( label.Contains('_') )
      {
        this.IsValid = false;
        this.ErrorText = Resources.AddTag_UnderscoreInvalid;
      }
      else if ( HasPunctuation(label) )
      {
        this.IsValid = false;
        this.ErrorText = Resources.AddTag_PunctuationInvalid;
      }
      else if ( this.Tags != null && this.Tags.Count > 0 )
      {
        // Each word is checked on its own, e.g. "Work Home" fails if "home" already exists in the
        // same scope.
        string[] labels = label.Split(' ');
        foreach ( var tag in labels )
        {
          // Both sides are lowercased with the current culture; the first match ends the check and
          // its label is named in the message.
          var existing = this.Tags.FirstOrDefault(t => { return t.Label.ToLower() == tag.ToLower() && t.IsGlobal == this.IsGlobal; });
          if ( existing != null )
          {
            this.IsValid = false;
            var globalText = IsGlobal ? Resources.AddTag_Global : Resources.AddTag_Personal;
            this.ErrorText = String.Format(Resources.AddTag_TagExists, globalText, existing.Label);
            return;
          }
        }
        this.IsValid = true;
        this.ErrorText = null;
      }
      else
      {
        // With no tag list, or an empty one, any label that passed the character checks is
        // accepted.
        this.IsValid = true;
        this.ErrorText = null;
      }
    }

    private bool HasPunctuation(string label)
    {
      // Matches every ASCII punctuation character except underscore, which the earlier check
      // reports separately; spaces are allowed because they separate words.
      var regex = new System.Text.RegularExpressions.Regex("[!\"#$%&'()*+,./:;<=>?@[\\\\\\]^`{|}~-]");
      return regex.IsMatch(label);
    }
  }
}
