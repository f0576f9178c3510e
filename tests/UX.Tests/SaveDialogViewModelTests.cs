/*
 * Tests two parts of the save dialog: how SaveDialogViewModel builds the result file name from the
 * typed name and the chosen extension filter, and the order in which BackgroundTaskQueue runs
 * tasks. Model gives the dialog one GroupWise account, three filters (Word, Excel and all files)
 * and an initial file name. The queue test uses Step tasks, whose Work runs in Perform and whose
 * Done runs in OnComplete.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using Novell.Collaboration.Core;
using Novell.Collaboration.GroupWise;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel;
using Xunit;

namespace Novell.Collaboration.UX.Tests
{
	public class SaveDialogViewModelTests
	{
		static readonly FileExtensionFilter Word = new FileExtensionFilterImpl("Word", new[] { "docx", "doc" });
		static readonly FileExtensionFilter Excel = new FileExtensionFilterImpl("Excel", new[] { "xlsx" });

		static SaveDialogViewModel Model(string filename)
		{
			// Mono's WindowsBase refuses null property values, so the dialog gets an account to select;
			// nothing connects, as Mono does not run the selection's change callback either.
			var account = new OnDemandProvider(GroupWiseAccount.Create("Work", "http://127.0.0.1:1/soap", "anna", "secret", false));
			// The initial name's extension selects the filter, as the first assertion shows for
			// Budget.xlsx and Excel.
			return new SaveDialogViewModel(new[] { account }, new[] { Word, Excel, FileExtensionFilterImpl.AllFiles }, null, null, null, filename);
		}

		[Fact]
		public void FileNameGetsTheChosenFiltersExtensionUnlessItHasOne()
		{
			var vm = Model("Budget.xlsx");
			Assert.Same(Excel, vm.ExtensionFilter);
			Assert.Equal("Budget.xlsx", vm.ResultFileName);

			vm.ExtensionFilter = Word;
			// The name is trimmed and the filter's first extension is added, so " Report " with
			// Word gives Report.docx.
			vm.FileName = " Report ";
			Assert.Equal("Report.docx", vm.ResultFileName);
			// An extension the filter lists is recognised regardless of case, so the name is kept
			// as typed.
			vm.FileName = "Report.DOC";
			Assert.Equal("Report.DOC", vm.ResultFileName);

			vm.ExtensionFilter = FileExtensionFilterImpl.AllFiles;
			// AllFiles has no extension to add, so the name stays as it is.
			vm.FileName = "notes";
			Assert.Equal("notes", vm.ResultFileName);
		}

		class Step : IBackgroundTask
		{
			/// <summary>
			/// Work defaults to doing nothing. Done has no default and must be set on every Step,
			/// because OnComplete calls it.
			/// </summary>
			public Action Work = () => { }, Done;
			public object Perform() { Work(); return null; }
			public void OnComplete(RunWorkerCompletedEventArgs e) { Done(); }
		}

		/// <summary>The dialog's folder loads run through a BackgroundTaskQueue, one at a time in order.</summary>
		[Fact]
		public void ATaskAddedByACompletionRunsAfterTheTasksAlreadyWaiting()
		{
			var queue = new BackgroundTaskQueue();
			var order = new ConcurrentQueue<string>();
			var release = new ManualResetEventSlim();
			var done = new ManualResetEventSlim();
			queue.Run(new Step
			{
				Work = () => release.Wait(),
				Done = () =>
				{
					// Queued from inside the first completion while "second" is still waiting, so
					// it must run after "second".
					order.Enqueue("first");
					queue.Run(new Step { Done = () => { order.Enqueue("third"); done.Set(); } });
				}
			});
			queue.Run(new Step { Done = () => order.Enqueue("second") });
			// Released only after both tasks are queued, so the first task is still running when
			// "second" is added.
			release.Set();

			Assert.True(done.Wait(5000));
			Assert.Equal(new[] { "first", "second", "third" }, order);
		}
	}
}
