/*
 * Checks that recent-document lists and application settings written by one instance are read back
 * by a new one from AppFiles.Data. Each instance sets a fresh AppFiles.AppName, so every test gets
 * its own data folder, which Dispose deletes. AppName is static, which is why the class shares the
 * "AppFiles" collection and doesn't run in parallel with the other classes there.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.Core.Settings;
using Xunit;

namespace Novell.Collaboration.Tests
{
	[Collection("AppFiles")]
	public class StorageTests : IDisposable
	{
		public StorageTests()
		{
			AppFiles.AppName = "NovellCollaborationTests." + Guid.NewGuid().ToString("N");
		}

		public void Dispose()
		{
			if (Directory.Exists(AppFiles.Data))
				Directory.Delete(AppFiles.Data, true);
		}

		static RecentDocument Doc(string id, int minutesAgo)
		{
			return new RecentDocument("acct", id, id + ".docx", "author", "folder", DateTime.Now.AddMinutes(-minutesAgo));
		}

		[Fact]
		public void RecentDocumentsAreCappedUpdatedRemovedAndKeptAcrossReload()
		{
			// With a cap of 2, adding d1, d2 and d3 leaves only d3 and d2, in that order.
			var manager = new RecentActivityManager("Word", 2);
			manager.Documents.Add(Doc("d1", 3));
			manager.Documents.Add(Doc("d2", 2));
			manager.Documents.Add(Doc("d3", 1));
			Assert.Equal(new[] { "d3", "d2" }, manager.Documents.Select(d => d.Id));

			Assert.Null(manager.Documents.Update(Doc("d9", 0)));
			manager.Documents.Update(new RecentDocument("acct", "d2", "renamed.docx", "author", "folder", DateTime.Now));
			manager.LastAccount = "acct";

			// The name is given as "word" here but still reads Word's list, and d2 now leads
			// because its update carried the current time.
			var reloaded = new RecentActivityManager("word", 2);
			Assert.Equal(new[] { "d2", "d3" }, reloaded.Documents.Select(d => d.Id));
			Assert.Equal("renamed.docx", reloaded.Documents["acct:d2"].Name);
			Assert.Equal("acct", reloaded.LastAccount);

			// Removal succeeds even though this d3 carries a different time from the stored one.
			Assert.True(reloaded.Documents.Remove(Doc("d3", 0)));
			Assert.Equal(new[] { "d2" }, new RecentActivityManager("Word", 2).Documents.Select(d => d.Id));
		}

		[SettingsProvider(typeof(AppDataSettingsProvider))]
		class PaneSettings : ApplicationSettingsBase
		{
			public PaneSettings() : base("Word") { }

			[UserScopedSetting]
			public int Width
			{
				// Width has no default value, so an unset Width reads as null and is given as 0.
				get { return this["Width"] == null ? 0 : (int)this["Width"]; }
				set { this["Width"] = value; }
			}

			[UserScopedSetting]
			[DefaultSettingValue("True")]
			public bool Visible
			{
				get { return (bool)this["Visible"]; }
			}
		}

		[Fact]
		public void SettingsAreWrittenToTheSettingsFileAndReadBack()
		{
			Assert.Equal(0, new PaneSettings().Width);
			Assert.True(new PaneSettings().Visible);
			var settings = new PaneSettings();
			settings.Width = 420;
			settings.Save();

			Assert.Equal(420, new PaneSettings().Width);
			XmlConfigDocument stored;
			using (var stream = File.OpenRead(Path.Combine(AppFiles.Data, "settings.xml")))
				stored = (XmlConfigDocument)new XmlSerializer(typeof(XmlConfigDocument)).Deserialize(stream);
			object value;
			Assert.True(stored.Sections.Single().GetValue("Width", out value));
			Assert.Equal("420", value);
		}
	}
}
