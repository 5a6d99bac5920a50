/*
 * Runs round trips for the campaign's data files. Each test builds objects in memory, hands them
 * to a file class and saves them into its own temp folder. A new file object on the same path then
 * reads them back for comparison. Further tests cover decimal points under a comma culture, the
 * orders' line formats, captain's log entries and the encoding and read-only handling of text line
 * files.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

using Sh3Gen2.Foundation.Data;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Foundation.Sh3;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Campaign.Files;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Dictionary.Files;
using Sh3Gen2.Database.World;
using Sh3Gen2.Database.World.Files;
using Sh3Gen2.Services;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Campaign data files, standing orders, captain's log and text lines files written and read back.
	/// </summary>
	public class FileTests
	{
		/// <summary>
		/// xUnit creates one instance per test, so every test writes into a folder of its own.
		/// </summary>
		protected string m_Folder = CTestCampaign.TempFolder();

		[Fact]
		public void FactionsFileRoundTrip()
		{
			CFactions Factions = new CFactions();
			CFaction American = new CFaction("American", "American");
			// The arguments are side, sphere and intelligence level, and the read-back checks them
			// in that order.
			American.Set(CPeriod.Neutral, CPeriod.Allies, 0.7);
			Factions.Add(American);

			CFactionsFile File = new CFactionsFile("1", Path.Combine(m_Folder, "1.factions"));
			File.Property_Factions = Factions;
			// Save reports success as true; the file is then read through a new CFactionsFile on
			// the same path.
			Assert.True(File.Save());

			CFaction Read = new CFactionsFile("1", Path.Combine(m_Folder, "1.factions")).Property_Factions.Item("American");
			Assert.Same(CPeriod.Neutral, Read.Side);
			Assert.Same(CPeriod.Allies, Read.Sphere);
			Assert.Equal(0.7, Read.IntelligenceLevel);
		}

		[Fact]
		public void TheatersFileRoundTripWithQuadrantsAndLocations()
		{
			CTheaters Theaters = new CTheaters();
			CTheater Theater = new CTheater("North Sea", "North Sea");
			Theater.IntelligenceLevel = 0.6;
			CQuadrant Quadrant = new CQuadrant("AN", "AN");
			// The two rectangles of AN are stacked, covering latitudes 5667120 to 6000000 and
			// 6000000 to 6333840.
			Quadrant.Rectangles.Add(new CRectangle("1", new C2dPoint(-222240, 5667120), new C2dPoint(1000080, 6000000)));
			Quadrant.Rectangles.Add(new CRectangle("2", new C2dPoint(-222240, 6000000), new C2dPoint(1000080, 6333840)));
			// AddQuadrant links the quadrant to its theater, and that link must survive the round
			// trip (checked by Assert.Same below).
			Theater.AddQuadrant(Quadrant);
			// The location is tied to the theater only through its constructor, yet it is found in
			// Read.Locations after loading.
			CLocation Location = new CLocation("Scapa Flow", "Scapa Flow", Theater);
			Location.Rectangles.Add(new CRectangle("1", new C2dPoint(-388920, 6522744), new C2dPoint(-300024, 6567192)));
			Theaters.Add(Theater);

			CTheatersFile File = new CTheatersFile("1", Path.Combine(m_Folder, "1.theaters"));
			File.Property_Theaters = Theaters;
			Assert.True(File.Save());

			CTheater Read = new CTheatersFile("1", Path.Combine(m_Folder, "1.theaters")).Property_Theaters.Item("North Sea");
			Assert.Equal(0.6, Read.IntelligenceLevel);
			Assert.Equal(2, Read.Quadrants.Item("AN").Rectangles.Count);
			Assert.Same(Read, Read.Quadrants.Item("AN").Theater);
			// The point (0, 6100000) lies in the second rectangle of AN; the theater has no other
			// area, so it contains the point only through its quadrant.
			Assert.True(Read.ContainsPoint(new C2dPoint(0, 6100000)));
			CLocation ReadLocation = Read.Locations.Item("Scapa Flow");
			Assert.Same(Read, ReadLocation.Theater);
			Assert.Equal(6567192, ReadLocation.Rectangles.Item(0).RightUpper.Latitude);
			// The point (-344472, 6544968) is the middle of Scapa Flow's rectangle: halfway
			// between -388920 and -300024, and between 6522744 and 6567192.
			Assert.True(ReadLocation.ContainsPoint(new C2dPoint(-344472, 6544968)));
		}

		[Fact]
		public void DataFilesKeepTheDecimalPointUnderACommaCulture()
		{
			CFactions Factions = new CFactions();
			CFaction American = new CFaction("American", "American");
			American.Set(CPeriod.Neutral, CPeriod.Allies, 0.7);
			Factions.Add(American);
			CTheaters Theaters = new CTheaters();
			CTheater Theater = new CTheater("North Sea", "North Sea");
			Theater.IntelligenceLevel = 0.6;
			CQuadrant Quadrant = new CQuadrant("AN", "AN");
			// The left edge has a fraction so that the written attribute shows which decimal
			// separator was used.
			Quadrant.Rectangles.Add(new CRectangle("1", new C2dPoint(-222240.5, 5667120), new C2dPoint(1000080, 6000000)));
			Theater.AddQuadrant(Quadrant);
			Theaters.Add(Theater);

			CTestCampaign.UnderCommaCulture(delegate
			{
				CFactionsFile FactionsFile = new CFactionsFile("1", Path.Combine(m_Folder, "1.factions"));
				FactionsFile.Property_Factions = Factions;
				Assert.True(FactionsFile.Save());
				CTheatersFile TheatersFile = new CTheatersFile("1", Path.Combine(m_Folder, "1.theaters"));
				TheatersFile.Property_Theaters = Theaters;
				Assert.True(TheatersFile.Save());

				// Under de-DE the files must still hold "0.7" and "-222240.5" with a point, not a
				// comma.
				Assert.Contains("<Intelligence>0.7</Intelligence>", System.IO.File.ReadAllText(Path.Combine(m_Folder, "1.factions")));
				Assert.Contains("Left=\"-222240.5\"", System.IO.File.ReadAllText(Path.Combine(m_Folder, "1.theaters")));
				Assert.Equal(0.7, new CFactionsFile("1", Path.Combine(m_Folder, "1.factions")).Property_Factions.Item("American").IntelligenceLevel);
				CTheater Read = new CTheatersFile("1", Path.Combine(m_Folder, "1.theaters")).Property_Theaters.Item("North Sea");
				Assert.Equal(0.6, Read.IntelligenceLevel);
				Assert.Equal(-222240.5, Read.Quadrants.Item("AN").Rectangles.Item(0).LeftLower.Longitude);

				// Parameters.ini is read under the same culture, and the German coefficient must
				// still come out as 0.7 times the intelligence setting, to six places.
				CConfiguration.ReadParameters(Path.Combine(CTestCampaign.Folder, "Parameters.ini"));
				Assert.Equal(0.7 * CConfiguration.Intelligence, CConfiguration.Coeff_LocationUpdateModifier_German, 6);
			});
			// ReadParameters changed global settings, so the test configuration is loaded again.
			CTestCampaign.Configure();
		}

		[Fact]
		public void NamesCollectionFileRoundTripWithAndWithoutNameKeys()
		{
			CNamesCollection Collection = new CNamesCollection();
			CNames Names = new CNames("English");
			Names.Add(new CName("AN", "Dogger Bank"));
			Names.Add(new CName("AM", "Rockall Bank"));
			Collection.Add(Names);

			// With the flag set to true, names keep their own keys (AN, AM) when read.
			CNamesCollectionFile File = new CNamesCollectionFile("1", Path.Combine(m_Folder, "1.names"), true);
			File.Property_NamesCollection = Collection;
			Assert.True(File.Save());

			CNames Keyed = new CNamesCollectionFile("1", Path.Combine(m_Folder, "1.names"), true).Property_NamesCollection.Item("English");
			Assert.Equal("Rockall Bank", Keyed.Item("AM").Name);
			// Without the flag, the same file is read with numbered keys, and Rockall Bank is
			// found under "1".
			CNames Counted = new CNamesCollectionFile("1", Path.Combine(m_Folder, "1.names")).Property_NamesCollection.Item("English");
			Assert.Equal("Rockall Bank", Counted.Item("1").Name);
		}

		[Fact]
		public void OrdersFileRoundTripAndBlockFormats()
		{
			string Long = "Neutral ships are not to be attacked unless they sail in an enemy convoy.";
			CStandingOrders Orders = new CStandingOrders();
			CStandingOrder Order = new CStandingOrder("Standing Orders", new DateTime(1939, 9, 3));
			// The same sentence is added twice: once in Standard format, which breaks long lines,
			// and once with None, which leaves the line as it is.
			Order.Add(Long, COrdersFile.Format.Standard);
			Order.Add(Long, COrdersFile.Format.None);
			Orders.Add(Order);

			COrdersFile File = new COrdersFile("1", Path.Combine(m_Folder, "1.orders"));
			File.Property_Orders = Orders;
			Assert.True(File.Save());

			CStandingOrder Read = new COrdersFile("1", Path.Combine(m_Folder, "1.orders")).Property_Orders.Item("Standing Orders");
			Assert.Equal(new DateTime(1939, 9, 3), Read.Date);
			// The Standard line gets a "|" after "enemy", which is 65 characters into the line.
			Assert.Equal("Neutral ships are not to be attacked unless they sail in an enemy|convoy.", Read.TextLines.Item(0).Text);
			// OriginalTextLines keep the text without the break.
			Assert.Equal(Long, Read.OriginalTextLines.Item(0).Text);
			Assert.Equal(Long, Read.TextLines.Item(1).Text);
			// FormatStrings store the format name of each line, in the same order as the lines.
			Assert.Equal("None", Read.FormatStrings.Item(1).Text);
		}

		[Fact]
		public void ClgFileTellsSh3GenEntriesFromTheGames()
		{
			string Path = System.IO.Path.Combine(m_Folder, "Patrol.clg");
			CClgFile Clg = new CClgFile(Path);
			// The arguments are key, text, type, category, date and time, which come out in the
			// file as Type, EntryText, Date, Time and Categ.
			Clg.Entries.Add(new CClgEntry("0", "Feindfahrt 3 begonnen", 1, 0, "15.06.1940", "08:00"));
			CClgEntry Titled = new CClgEntry("1", "Kontakt", 2, 1, "16.06.1940", "12:30");
			Titled.EntryTitle = "Sichtung";
			Clg.Entries.Add(Titled);
			CClgEntry Own = new CClgEntry("2", "Geleitzug HX-48 in AM vermutet", 3, 2, "17.06.1940", "18:00");
			// The written lines below carry no separate field for this flag, yet it reads back as
			// true.
			Own.Sh3GenEntry = true;
			Clg.Entries.Add(Own);
			Clg.Entries.Add(new CClgEntry("3", "Patrol 3 ended", 1, 0, "18.06.1940", "06:00"));
			Clg.Write();
			Clg.Entries.RemoveAtKey("3");
			// The second Write, done after entry 3 was removed, must replace the file rather than
			// add to it, so only three entries remain.
			Clg.Write();

			// Each section is written in a fixed key order, and EntryTitle appears only when it is
			// set.
			Assert.Equal(new string[] {
				"[Log Entry 0]", "Type=1", "EntryText=Feindfahrt 3 begonnen", "Date=15.06.1940", "Time=08:00", "Categ=0",
				"[Log Entry 1]", "Type=2", "EntryText=Kontakt", "EntryTitle=Sichtung", "Date=16.06.1940", "Time=12:30", "Categ=1",
				"[Log Entry 2]", "Type=3", "EntryText=Geleitzug HX-48 in AM vermutet", "Date=17.06.1940", "Time=18:00", "Categ=2" },
				System.IO.File.ReadAllLines(Path));

			CClgFile Read = new CClgFile(Path);
			Read.Read();

			Assert.Equal(3, Read.Entries.Count);
			// Entries read back are keyed by their section names, such as "Log Entry 0".
			Assert.False(Read.Entries.Item("Log Entry 0").Sh3GenEntry);
			Assert.Equal("Sichtung", Read.Entries.Item("Log Entry 1").EntryTitle);
			Assert.False(Read.Entries.Item("Log Entry 1").Sh3GenEntry);
			CClgEntry ReadOwn = Read.Entries.Item("Log Entry 2");
			Assert.True(ReadOwn.Sh3GenEntry);
			Assert.Equal("Geleitzug HX-48 in AM vermutet", ReadOwn.Text);
			Assert.Equal(2, ReadOwn.Category);
			Assert.Equal("18:00", ReadOwn.Time);
		}

		[Fact]
		public void TextLinesFileWritesReadOnlyFileInWindows1252()
		{
			string Path = System.IO.Path.Combine(m_Folder, "Orders.txt");
			// An existing read-only file with old content must neither stop Write nor survive it.
			System.IO.File.WriteAllText(Path, "old");
			System.IO.File.SetAttributes(Path, FileAttributes.ReadOnly);

			CTextLinesFile File = new CTextLinesFile(Path);
			File.TextLines.Add(new CTextLine("1", "Geleitzüge"));
			File.TextLines.Add(new CTextLine("2", "Größe"));

			Assert.True(File.Write());
			// The expected bytes are the two lines in code page 1252, where ü, ö and ß are one
			// byte each, each line ended by Environment.NewLine, and no preamble.
			Assert.Equal(Encoding.GetEncoding(1252).GetBytes("Geleitzüge" + Environment.NewLine + "Größe" + Environment.NewLine), System.IO.File.ReadAllBytes(Path));
			// After writing, the read-only attribute is cleared.
			Assert.Equal((FileAttributes)0, System.IO.File.GetAttributes(Path) & FileAttributes.ReadOnly);
		}
	}
}
