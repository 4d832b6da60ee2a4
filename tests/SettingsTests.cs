/*
 * Tests Settings and XmlConfigFile against real files, checking results by reading the saved XML
 * back with XmlDocument. xUnit makes a new instance for each test, so each test gets its own
 * folder from the constructor, and Dispose removes it afterwards.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace XmlConfig.Tests
{
	/// <summary>
	/// One test a job, each on files in a fresh temporary folder.
	/// </summary>
	public class SettingsTests : IDisposable
	{
		private string folder;

		public SettingsTests()
		{
			// A random name keeps repeated or parallel runs from sharing a folder.
			this.folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(this.folder);
		}

		public void Dispose()
		{
			// Recursive delete also removes the files the test wrote; a non-recursive delete would
			// throw on a non-empty folder.
			Directory.Delete(this.folder, true);
		}

		/// <summary>
		/// Reads the file without going through Settings, so the assertions see what was actually
		/// saved.
		/// </summary>
		private XmlElement Root(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			return doc.DocumentElement;
		}

		[Fact]
		public void OpenCreatesMissingFileWithEmptyRoot()
		{
			string path = Path.Combine(this.folder, "app.xml");

			new Settings(path);

			XmlElement root = Root(path);
			Assert.Equal("settings", root.Name);
			Assert.False(root.HasChildNodes);
		}

		[Fact]
		public void SetAddsAndUpdatesOnDisk()
		{
			string path = Path.Combine(this.folder, "app.xml");
			Settings settings = new Settings(path);

			settings.Set("color", "red");
			settings.Set("size", "10");
			settings.Set("color", "blue");

			Settings reopened = new Settings(path);
			Assert.Equal("blue", reopened.Get("color"));
			Assert.Equal("10", reopened.Get("size"));
			// Two children show that setting "color" a second time replaced its element instead of
			// adding another.
			Assert.Equal(2, Root(path).ChildNodes.Count);
		}

		[Fact]
		public void GetReadsTextOrEmpty()
		{
			string path = Path.Combine(this.folder, "app.xml");
			File.WriteAllText(path, "<settings><color>blue</color></settings>");

			Settings settings = new Settings(path);

			Assert.Equal("blue", settings.Get("color"));
			// An absent name reads as an empty string, not null.
			Assert.Equal(string.Empty, settings.Get("size"));
		}

		[Fact]
		public void PreparedFileSavesToFileNotLoadedPath()
		{
			string loaded = Path.Combine(this.folder, "defaults.xml");
			string saved = Path.Combine(this.folder, "user.xml");
			string defaults = "<settings><color>blue</color></settings>";
			File.WriteAllText(loaded, defaults);
			XmlConfigFile file = new XmlConfigFile();
			// Setting File before Load makes saves go to user.xml while the values come from
			// defaults.xml, which the check below shows is left unchanged.
			file.File = saved;
			file.Load(loaded);

			new Settings(file).Set("size", "10");

			Assert.Equal(defaults, File.ReadAllText(loaded));
			Settings reopened = new Settings(saved);
			Assert.Equal("blue", reopened.Get("color"));
			Assert.Equal("10", reopened.Get("size"));
		}

		[Fact]
		public void NewFileUsesCustomRootElement()
		{
			string path = Path.Combine(this.folder, "app.xml");
			XmlConfigFile file = new XmlConfigFile(path);
			file.RootElement = "config";
			// The file does not exist yet, and RootElement is set first so the new document gets a
			// "config" root.
			file.Load(path);

			new Settings(file).Set("host", "localhost");

			XmlConfigFile reread = new XmlConfigFile(path);
			reread.RootElement = "config";
			reread.Load(path);
			Assert.Equal("localhost", reread.LoadElement("host"));
			Assert.Equal("config", Root(path).Name);
		}
	}
}
