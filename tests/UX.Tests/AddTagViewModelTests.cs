using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Xunit;

namespace Novell.Collaboration.UX.Tests
{
	/// <summary>
	/// The add-tag rules. AddTagViewModel is internal, and Mono's WindowsBase stores dependency
	/// property values without calling their change callbacks, so the view model is driven by
	/// reflection and the rule OnLabelChanged runs (Validate) is called the same way. Mono's
	/// WindowsBase also refuses null values, so only the refusing branches (which set an error
	/// text) can run here; the accepting ones clear ErrorText to null.
	/// </summary>
	public class AddTagViewModelTests
	{
		static AddTagViewModelTests()
		{
			UxResources.Use();
		}

		static readonly Type VmType = Type.GetType("Novell.Collaboration.UX.ViewModel.AddTagViewModel, Novell.Collaboration.UX", true);
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static object Check(string label, bool global = false)
		{
			object vm = Activator.CreateInstance(VmType, true);
			VmType.GetProperty("Tags").SetValue(vm, new ObservableCollection<Tag> { new TagImpl("Draft", false), new TagImpl("Final", true) });
			VmType.GetProperty("IsGlobal").SetValue(vm, global);
			VmType.GetProperty("Label").SetValue(vm, label);
			VmType.GetMethod("Validate", Any).Invoke(vm, new object[] { label });
			return vm;
		}

		static bool IsValid(object vm) { return (bool)VmType.GetProperty("IsValid").GetValue(vm); }
		static string ErrorText(object vm) { return (string)VmType.GetProperty("ErrorText").GetValue(vm); }

		[Fact]
		public void RejectsUnderscorePunctuationAndExistingTagsInTheSameScope()
		{
			Assert.Equal("Tags cannot contain underscores.", ErrorText(Check("a_b")));
			Assert.Equal("Tags cannot contain punctuation.", ErrorText(Check("a-b")));

			var exists = Check("new draft");
			Assert.False(IsValid(exists));
			Assert.Equal("The personal tag \"Draft\" already exists.", ErrorText(exists));
		}
	}
}
