/*
 * Tests reading and writing Sh3Gen.ini and Parameters.ini through CConfiguration.Initialize and
 * Finalize, each in its own temp folder. Dispose reloads the test configuration so later tests see
 * the settings that Configure wrote.
 */
using System;
using System.IO;
using Xunit;

using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Services;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Sh3Gen.ini and Parameters.ini: CConfiguration.Initialize and Finalize.
	/// </summary>
	public class SettingsTests : IDisposable
	{
		protected string m_Folder = CTestCampaign.TempFolder();

		protected void write(string Sh3Path)
		{
			File.Copy(Path.Combine(CTestCampaign.Folder, "Parameters.ini"), Path.Combine(m_Folder, "Parameters.ini"));
			// The lower-case section and key and the spaces around "=" check that reading ignores
			// case and whitespace; Intelligence=2 scales the values read from Parameters.ini.
			File.WriteAllText(Path.Combine(m_Folder, "Sh3Gen.ini"), "[settings]\nsh3path = " + Sh3Path + "\nOutputLanguage=German\nIntelligence=2\nReliability=0.5\n\n[Player]\nSavegame=\n");
		}

		public void Dispose()
		{
			CTestCampaign.Configure();
		}

		[Fact]
		public void InitializeReadsAndScalesAndFinalizeWritesBack()
		{
			string Game = Path.Combine(m_Folder, "Game");
			Directory.CreateDirectory(Game);
			// An empty sh3.exe is enough for the folder to be taken as Sh3Path.
			File.WriteAllText(Path.Combine(Game, "sh3.exe"), "");
			write(Game);

			CConfiguration.Initialize(m_Folder);

			Assert.Equal(Game, CConfiguration.Sh3Path);
			Assert.Equal(CSh3Types.Language.German, CConfiguration.OutputLanguage);
			Assert.Equal(62, CConfiguration.Inc_IntelligenceTimeFrame);
			// With Intelligence=2, the German coefficient, which is 0.7 times Intelligence, gives
			// 1.4.
			Assert.Equal(1.4, CConfiguration.Coeff_LocationUpdateModifier_German, 6);
			Assert.Equal(0.2, CConfiguration.Thd_SituationUpdate_Theater, 6);

			CConfiguration.Flag_Aircoverage = true;
			CConfiguration.Finalize();

			CIniFile Ini = new CIniFile(Path.Combine(m_Folder, "Sh3Gen.ini"));
			// Finalize writes the section and key back as "Settings" and "Sh3Path"; the ini file
			// is read back here with those names.
			Assert.Equal(Game, Ini.ReadString("Settings", "Sh3Path"));
			Assert.Equal("German", Ini.ReadString("Settings", "OutputLanguage"));
			Assert.Equal("True", Ini.ReadString("Settings", "Aircoverage"));
			Assert.Equal(0.5, Ini.ReadDouble("Settings", "Reliability"));
			// The empty Savegame value is written back as an empty string.
			Assert.Equal("", Ini.ReadString("Player", "Savegame"));
		}

		[Fact]
		public void Sh3PathWithoutSh3ExeIsNotTaken()
		{
			write(m_Folder);
			// Sh3Path is cleared first so that the assert shows Initialize did not take this
			// folder, which has no sh3.exe.
			CConfiguration.Sh3Path = null;

			CConfiguration.Initialize(m_Folder);

			Assert.Null(CConfiguration.Sh3Path);
		}
	}
}
