/*
 * Builds the shared test setup that the other test classes rely on. Configure writes an Sh3Gen.ini
 * beside the test assembly that points at its sh3 folder, then reloads the configuration from it.
 * Load runs Configure on every call, but only the first call initializes debug output, the patrol
 * window and the campaign database, and then reads the log file into Log. The assembly attribute
 * turns off parallel test runs because all of this is static state shared by every test.
 */
using System;
using System.IO;
using System.Threading;
using System.Globalization;
using Xunit;

using Sh3Gen2.Services;
using Sh3Gen2.Database;
using Sh3Gen2.Database.Patrol;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Starts Sh3Gen2 on the shipped database and stubs/sh3 as CSh3Gen.Main does, once for all tests.
	/// </summary>
	public static class CTestCampaign
	{
		public static string Folder = Path.GetDirectoryName(typeof(CTestCampaign).Assembly.Location);
		public static string Log = null;

		public static void Configure()
		{
			File.WriteAllText(Path.Combine(Folder, "Sh3Gen.ini"), "[Settings]\nSh3Path=" + Path.Combine(Folder, "sh3") + "\nOutputLanguage=English\n");
			CConfiguration.Initialize(Folder);
		}

		public static void Load()
		{
			Configure();
			// Configure runs before the guard so each test starts from the same settings, even
			// after an earlier test changed them. Log doubles as the loaded flag and is set only
			// after the database has loaded, so a failed load is tried again on the next call.
			if (Log != null) return;

			CDebug.Initialize();
			DateTime Date = new DateTime(1940, 6, 15);
			// The patrol spans 15 June 1940, plus the intelligence time frame in days, and minus
			// the standing orders period in days; both values come from the configuration read
			// just before.
			CPatrol.Initialize(Date, Date.AddDays(CConfiguration.Inc_IntelligenceTimeFrame), Date.AddDays(-CConfiguration.Thd_StandingOrdersPeriod));
			CDatabase.Initialize("Campaign", CConversion.ToInt(Date));

			// FileShare.ReadWrite lets the read succeed while another handle still has the log
			// open for writing.
			using (FileStream Stream = new FileStream(Path.Combine(Folder, "Sh3Gen.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				Log = new StreamReader(Stream).ReadToEnd();
			}
		}

		/// <summary>
		/// Runs a test under German number formats, where the comma is the decimal separator.
		/// </summary>
		public static void UnderCommaCulture(Action Test)
		{
			// The previous culture is saved so that the finally block can restore it even when the
			// test's assertion throws.
			CultureInfo Culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Test();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = Culture;
			}
		}

		public static string TempFolder()
		{
			// A new Guid per call gives every caller its own empty folder under the temp path, so
			// files from different tests never meet.
			string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Sh3Gen2.Tests", Guid.NewGuid().ToString());
			Directory.CreateDirectory(Path);
			return Path;
		}
	}
}
