/*
 * Serves a folder holding info.xml and a newer checker.dll through the stub server and checks that
 * WebUpdateForm compares the versions listed there with the tool's loaded assemblies. A higher
 * checker version is listed, counted and downloaded as checker.dll.new beside the executable;
 * equal versions give no updates, and an unreachable server makes ScanForUpdates return false
 * after a message. The last test runs Update.exe under mono to move a waiting .new file into
 * place.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Garrino.Testing;
using Xunit;

namespace Garrino.Tests
{
	[Collection("StubServer")]
	public class WebUpdateTests : IDisposable
	{
		/// <summary>
		/// The folder is handed to StubServer as its update folder.
		/// </summary>
		string folder = Path.Combine(Path.GetTempPath(), "webupdate");
		// the form downloads beside the executable: here the test host
		string downloaded = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "checker.dll.new");
		// versions of the tool's assemblies, loaded as in the running tool
		string checker = Assembly.Load("checker").GetName().Version.ToString();
		string export = Assembly.Load("export").GetName().Version.ToString();
		string import = Assembly.Load("importmanager").GetName().Version.ToString();

		public WebUpdateTests()
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "checker.dll"), "new checker");
		}

		public void Dispose()
		{
			File.Delete(downloaded);
		}

		WebUpdateForm Scan(string webChecker)
		{
			// Export and import versions are written as the local ones, so only the checker entry
			// can differ from them.
			File.WriteAllText(Path.Combine(folder, "info.xml"), "<info><checker>" + webChecker + "</checker><export>" + export + "</export><import>" + import + "</import></info>");
			WebUpdateForm form = new WebUpdateForm();
			Assert.True(form.ScanForUpdates());
			return form;
		}

		[Fact]
		public void NewerCheckerIsListedAndDownloaded()
		{
			using (new StubServer(folder))
			{
				WebUpdateForm form = Scan("99.0.0.0");
				Assert.Equal(1, form.UpdatesAvailable());
				Assert.Equal("Checker: Local Version=" + checker + " - Web Version=99.0.0.0", ((CheckedListBox)form.Controls.Find("checkedListBox1", true)[0]).Items[0]);
				Assert.True(form.DownloadUpdates());
			}
			// The download is checked after the stub has stopped, from the file beside the test
			// host.
			Assert.Equal("new checker", File.ReadAllText(downloaded));
		}

		[Fact]
		public void SameVersionsAreUpToDate()
		{
			using (new StubServer(folder))
			{
				// A web checker version equal to the local one leaves no updates.
				Assert.Equal(0, Scan(checker).UpdatesAvailable());
			}
		}

		[Fact]
		public void UnreachableServerIsReported()
		{
			// Nothing listens on loopback port 1, so scanning cannot reach the update server.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			bool scanned = true;
			Assert.StartsWith("There was a problem connecting to the update server.", Dialogs.Answer(() => scanned = new WebUpdateForm().ScanForUpdates())[0]);
			Assert.False(scanned);
		}

		// the tool starts Update.exe with "tv" after it closes when downloads wait beside it
		[Fact]
		public void UpdateExeMovesTheDownloadIntoPlace()
		{
			string tool = Path.Combine(Path.GetTempPath(), "updatetool");
			Directory.CreateDirectory(tool);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", "Update.exe"), Path.Combine(tool, "Update.exe"), true);
			File.WriteAllText(Path.Combine(tool, "checker.dll"), "old checker");
			File.WriteAllText(Path.Combine(tool, "checker.dll.new"), "new checker");
			Process update = Process.Start(new ProcessStartInfo("mono", "Update.exe tv") { WorkingDirectory = tool, UseShellExecute = false });
			// Polls up to 300 times at 100 ms, about thirty seconds, until checker.dll.new is
			// gone, then stops Update.exe whether or not it finished.
			for (int i = 0; i < 300 && File.Exists(Path.Combine(tool, "checker.dll.new")); i++) Thread.Sleep(100);
			update.Kill();
			Assert.Equal("new checker", File.ReadAllText(Path.Combine(tool, "checker.dll")));
			Assert.Empty(Directory.GetFiles(tool, "*.new"));
			Directory.Delete(tool, true);
		}
	}
}
