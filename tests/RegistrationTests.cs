/*
 * StubServer starts a Python stub server on a free loopback port and makes it the default web
 * proxy, so registration and update requests reach the stub. RegistrationTests build a Register
 * form, import a key file through the Import form and send online requests to the stub or to an
 * unreachable proxy. Both this class and WebUpdateTests are in the "StubServer" collection, so
 * xUnit runs them one at a time, since the proxy setting is process-wide.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Garrino.Registration;
using Xunit;

namespace Garrino.Tests
{
	// Test helper: starts stubs/server/navstub_server.py on a free loopback port as the web proxy.
	public class StubServer : IDisposable
	{
		Process process;

		public StubServer(string updateFolder)
		{
			// Port 0 lets the OS choose a free port; the listener is stopped so the stub can bind
			// to it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "server", "navstub_server.py");
			process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port + " \"" + updateFolder + "\"") { UseShellExecute = false });
			// Polls up to 50 times at 100 ms, about five seconds, and then goes on even if the
			// stub never started listening.
			for (int i = 0; i < 50 && !Listening(port); i++) Thread.Sleep(100);
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		}

		static bool Listening(int port)
		{
			// A completed connection means the stub accepts; a SocketException means it does not
			// listen yet.
			try { new TcpClient("127.0.0.1", port).Close(); return true; }
			catch (SocketException) { return false; }
		}

		public void Dispose()
		{
			process.Kill();
			// Waiting after Kill ensures the process has exited before the next test starts its
			// own stub.
			process.WaitForExit();
		}
	}

	[Collection("StubServer")]
	public class RegistrationTests : IDisposable
	{
		// the Import dialog copies the key beside the executable: here the test host
		string importedKey = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "wrong.ikey");

		public void Dispose()
		{
			// Removes any key the Import test copied beside the executable.
			File.Delete(importedKey);
		}

		static Register NewRegister()
		{
			Register register = null;
			// In the test environment the constructor shows "Cannot read hardware information." as
			// its first message, and NewRegister asserts it.
			Assert.StartsWith("Cannot read hardware information.", Dialogs.Answer(() => register = new Register("garrino Check Tool"))[0]);
			return register;
		}

		static List<string> Request(Register register, DialogResult answer = DialogResult.OK)
		{
			register.Show();
			// The button is searched in all child controls; answer is given to the dialogs the
			// click opens, and their texts are returned.
			return Dialogs.Answer(((Button)register.Controls.Find("regonlinebtn", true)[0]).PerformClick, answer);
		}

		[Fact]
		public void UnregisteredWithoutKeyFile()
		{
			Assert.False(NewRegister().CheckForRegistration(0.234876936e06, false));
		}

		[Fact]
		public void ImportedWrongKeyStaysUnregistered()
		{
			string key = Path.Combine(Path.GetTempPath(), "wrong.ikey");
			// The key file's second line becomes the CustomerID, while the wrong key leaves the
			// form unregistered.
			File.WriteAllText(key, "WRONGKEY\r\nC1\r\n");
			Import import = new Import();
			import.Show();
			import.textBoxFile.Text = key;
			((Button)import.AcceptButton).PerformClick();
			Assert.Equal(DialogResult.OK, import.DialogResult);
			Assert.True(File.Exists(importedKey));

			Register register = NewRegister();
			Assert.Equal("C1", register.CustomerID);
			Assert.False(register.CheckForRegistration(0.234876936e06, false));
		}

		[Fact]
		public void ImportWithoutFileStaysOpen()
		{
			Import import = new Import();
			import.Show();
			Assert.Equal(new[] { "Please select an existing Registration Key file." }, Dialogs.Answer(((Button)import.AcceptButton).PerformClick));
			Assert.True(import.Visible);
		}

		[Fact]
		public void RequestIsCheckedThenRefusedByServer()
		{
			Register register = NewRegister();
			using (new StubServer(""))
			{
				// The input checks come in order, customer ID then e-mail, and only then is the
				// stub asked, which refuses C1.
				Assert.Equal(new[] { "Please enter a Customer ID." }, Request(register));
				register.textboxcustID.Text = "C1";
				Assert.Equal(new[] { "Please enter a valid e-mail address." }, Request(register));
				register.textBoxemail.Text = "c1@example.com";
				Assert.Equal(new[] { "No licence found for Customer ID C1. Registration refused." }, Request(register));
			}
		}

		[Fact]
		public void UnreachableServerOffersEmail()
		{
			Register register = NewRegister();
			register.textboxcustID.Text = "C1";
			register.textBoxemail.Text = "c1@example.com";
			// Nothing listens on loopback port 1, so the request fails; DialogResult.No answers
			// the dialogs that follow.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			List<string> shown = Request(register, DialogResult.No);
			Assert.StartsWith("Cannot register online.", shown[0]);
			Assert.StartsWith("Due to an error, our Web Service is currently not available.", shown[1]);
		}
	}
}
