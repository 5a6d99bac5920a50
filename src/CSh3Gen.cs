/*
 * Reads the command line and runs one of three modes: the licence form, a text viewer for a folder
 * and key, or setting up the patrol dates and campaign database for a yyyyMMdd date. Configuration
 * is initialised before the mode is chosen and finalised on every path, including the usage error.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Sh3Gen2.Services;
using Sh3Gen2.Database;
using Sh3Gen2.Database.Patrol;
using Sh3Gen2.Frontend;

namespace Sh3Gen2
{
	/// <summary>
	/// Starts Sh3Gen2: loads the campaign database for a date, shows the licence or a documentation text.
	/// </summary>
	public abstract class CSh3Gen
	{
		public static string Txt_Usage = "Usage: Sh3Gen2.exe <Campaign> <yyyymmdd> | Sh3Gen2.exe license | Sh3Gen2.exe view <Folder> <Key>";

		[STAThread]
		public static int Main(string[] Args)
		{
			int Result = 0;
			DateTime Date;

			CConfiguration.Initialize(Application.StartupPath);
			CDebug.Initialize();

			if (Args.Length == 1 && Args[0] == "license")
			{
				Application.Run(new CLicenseForm());
			}
			else if (Args.Length == 3 && Args[0] == "view")
			{
				Application.Run(new CTextViewerForm(null, Args[1], Args[2]));
			}
			else if (Args.Length == 2 && DateTime.TryParseExact(Args[1], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out Date))
			{
				CPatrol.Initialize(Date, Date.AddDays(CConfiguration.Inc_IntelligenceTimeFrame), Date.AddDays(-CConfiguration.Thd_StandingOrdersPeriod));
				CDatabase.Initialize(Args[0], CConversion.ToInt(Date));
			}
			else
			{
				Console.WriteLine(Txt_Usage);
				// Exit code 1 marks arguments that match no mode, such as a date of 19391301 that
				// fails yyyyMMdd parsing; every other branch returns 0.
				Result = 1;
			}

			CConfiguration.Finalize();
			return Result;
		}
	}
}
