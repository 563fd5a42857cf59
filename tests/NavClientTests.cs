/*
 * Writes a two-object export named CRONUS.txt into a navclient folder under the temp path and
 * points NAVCLIENT_DIR at that folder. The test lists the clients found there, selects CRONUS,
 * reads the objects matching a filter into a temp file and then counts and loads them.
 */
using System;
using System.IO;
using Garrino.NavImportManager;
using Xunit;

namespace Garrino.Tests
{
	public class NavClientTests
	{
		ImportManager im = new ImportManager(null);
		string tempFile = Path.GetTempFileName();

		public NavClientTests()
		{
			string dir = Path.Combine(Path.GetTempPath(), "navclient");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "CRONUS.txt"),
				"OBJECT Table 18 Customer\r\n{\r\n  OBJECT-PROPERTIES\r\n  {\r\n    Date=25.10.08;\r\n    Time=12:00:00;\r\n    Version List=NAVW16.00;\r\n  }\r\n  PROPERTIES\r\n  {\r\n  }\r\n}\r\n\r\n" +
				"OBJECT Codeunit 80 Sales-Post\r\n{\r\n  OBJECT-PROPERTIES\r\n  {\r\n    Date=25.10.08;\r\n    Time=12:00:00;\r\n    Version List=NAVW16.00;\r\n  }\r\n  PROPERTIES\r\n  {\r\n  }\r\n}\r\n\r\n");
			// Environment variables are process-wide, so each test instance sets this before the
			// manager is asked for clients.
			Environment.SetEnvironmentVariable("NAVCLIENT_DIR", dir);
		}

		[Fact]
		public void ReadsFilteredObjectFromClient()
		{
			Assert.Equal(new[] { "CRONUS" }, im.GetNavisionClients());
			Assert.True(im.SetNavisionClient("CRONUS"));
			Assert.True(im.ReadNavisionFObject("WHERE(Type=FILTER(Table),ID=FILTER(18))", tempFile));
			// The filter picks only Table 18, so the written file counts one object although the
			// client file also holds Codeunit 80.
			Assert.Equal(1, im.GetObjectCount(tempFile));
			Assert.Equal("Customer", im.LoadObject(NavObjectType.Table, 18).Name);
		}
	}
}
