/*
 * Checks the world built from the shipped database for 15 June 1940. It covers where bases and
 * groups are placed, their group types, the units dropped for place, time or faction (as reported
 * in the log), and the allegiance of locations. It also reads small layer files written to temp
 * folders and switches the dictionary's output language. Tests that change global state put it
 * back in a finally block so that later tests still see the shipped world in English.
 */
using System;
using System.IO;
using Xunit;

using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Campaign.Reader;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.World;
using Sh3Gen2.Services;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Loading the campaign of 15 June 1940 from the shipped database and stubs/sh3.
	/// </summary>
	public class CampaignTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so Load is called before every test, but only
		/// the first call does the loading.
		/// </summary>
		public CampaignTests()
		{
			CTestCampaign.Load();
		}

		[Fact]
		public void BasesAndGroupsLandInTheirAreas()
		{
			CLocation Scapa = CWorld.Locations.Item("Scapa Flow");
			Assert.Equal("Scapa Flow naval base", Scapa.NavalBases.Item(0).Name);
			Assert.Equal("Hatston airfield", Scapa.AirBases.Item(0).Name);
			Assert.Same(Scapa, Scapa.Groups.Item("Group 1").Area);

			CTheater NorthSea = CWorld.Theaters.Item("North Sea");
			Assert.Equal("Sylt airfield", NorthSea.AirBases.Item(0).Name);
			// A group is registered both with its theater and with the quadrant it lies in, here
			// AN.
			Assert.True(CWorld.Quadrants.Item("AN").Groups.Contains(NorthSea.Groups.Item("Unit 1")));
			Assert.Equal("Dogger Bank", NorthSea.Groups.Item("Unit 1").CartographicLocation);
			Assert.Equal("Admiral Hipper", CWorld.Locations.Item("Bergen").Groups.Item("Unit 3").Name);
			// Counts every base in the world, so adding or removing a base in the shipped data
			// changes this number.
			Assert.Equal(6, CWorld.NavalBases.Count + CWorld.AirBases.Count);
		}

		[Fact]
		public void MultiUnitGroupsGetTheirGroupType()
		{
			CTheater West = CWorld.Theaters.Item("Western Approaches");
			Assert.Equal(CSh3Types.GroupType.Taskgroup, CWorld.Locations.Item("Scapa Flow").Groups.Item("Group 1").Type);
			Assert.Equal(CSh3Types.GroupType.LargeConvoy, West.Groups.Item("Group 2").Type);
			Assert.Equal(CSh3Types.GroupCategory.HunterKiller, West.Groups.Item("Group 3").Category);
			Assert.Equal(CSh3Types.GroupType.SmallConvoy, CWorld.Theaters.Item("North Sea").Groups.Item("RndGroup 1").Type);

			// the last group of a layer file ending one line after its last Lat=
			Assert.Equal(CSh3Types.GroupCategory.Valuable, West.Groups.Item("RndGroup 2").Category);
			// The reader must reach the last group of the file without logging an abnormal end.
			Assert.DoesNotContain("Abnormal termination", CTestCampaign.Log);
		}

		[Fact]
		public void UnitsOutsideTheAreasOrThePatrolWindowOrTheFactionsAreLeftOut()
		{
			// Log lines are matched word for word, including the doubled bracket for NavalBase 8,
			// so changing the message text breaks these asserts.
			Assert.Contains("Spatially off limits: [Group 4] (Convoy SC 3)", CTestCampaign.Log);
			Assert.Contains("Spatially off limits: [[NavalBase 8] (Reykjavik naval base)", CTestCampaign.Log);
			// Group 5 loses its second unit, which could not be read, but the group is kept with
			// its one remaining unit.
			Assert.Contains("Campaign_SCR: [Group 5.Unit 2] could not be read (Convoy OA 170)", CTestCampaign.Log);
			Assert.Single(CWorld.Theaters.Item("North Sea").Groups.Item("Group 5").Units);

			// Bismarck enters after the window, the Allied base of Lorient leaves before it
			foreach (CFaction Faction in CCampaign.Period.Factions)
			{
				foreach (Sh3Gen2.Database.Units.CGroup Group in Faction.Groups)
				{
					Assert.NotEqual("Bismarck", Group.Name);
				}
			}
			// Lorient keeps only its German base once the Allied base is dropped.
			Assert.Equal("German", CWorld.Locations.Item("Lorient").NavalBases.Item(0).Faction.Key);
			Assert.Single(CWorld.Locations.Item("Lorient").NavalBases);
		}

		[Fact]
		public void LocationsTakeTheAllegianceOfTheirBasesOrGroups()
		{
			Assert.Equal("British", CWorld.Locations.Item("Scapa Flow").Faction.Key);
			Assert.Equal("German", CWorld.Locations.Item("Bergen").Faction.Key);
			// A location with nothing to take its allegiance from becomes Unknown, and this is
			// logged.
			Assert.Equal("Unknown", CWorld.Locations.Item("Torshavn").Faction.Key);
			Assert.Contains("Allegiance for Location Torshavn set to \"Unknown\".", CTestCampaign.Log);

			// no base and no naval group: the merchants' faction is taken
			CLocation Harbour = new CLocation("Harbour", "Harbour", new CTheater("Test", "Test"));
			// This is a random-layer merchant of type MediumMerchant, placed in a location that
			// has neither bases nor naval groups.
			CGroup Merchant = new CGroup("Merchant", CSh3Types.Source.Rnd_Layer);
			Merchant.Type = CSh3Types.GroupType.MediumMerchant;
			Merchant.Faction = CCampaign.Period.Factions.Item("British");
			Harbour.Groups.Add(Merchant);
			// Cleanup works on CWorld.Locations, so Harbour must be added first; the finally block
			// removes it so other tests see the shipped world unchanged.
			CWorld.Locations.Add(Harbour);
			try
			{
				CWorld.Cleanup();
			}
			finally
			{
				CWorld.Locations.Remove(Harbour);
			}
			// After Cleanup, the location has taken the merchant's British faction.
			Assert.Equal("British", Harbour.Faction.Key);
		}

		/// <summary>
		/// Returns a script-layer unit section made of the given header line and fixed keys. Its
		/// entry and exit dates span 19390901 to 19450508, so its dates never filter it out. The
		/// section ends with a blank line.
		/// </summary>
		protected static string scrUnit(string Header)
		{
			return Header + "\nName=Ship\nClass=DDTribal\nType=4\nOrigin=British\nSide=0\nCommander=0\nCfgDate=19390901\nDelayMinutes=0\nDelayHours=0\nDelayDays=0\n" +
				"SpawnProbability=100\nGameEntryDate=19390901\nGameEntryTime=0\nGameExitDate=19450508\nGameExitTime=0\nRandStartRange=0\nLong=-333360\nLat=6539412\nHeight=0\n\n";
		}

		[Fact]
		public void LayerReadersCarryOnPastAGroupWithoutWaypoints()
		{
			string Folder = CTestCampaign.TempFolder();
			// The longitude has a fraction (-355584.5) so that the check under the comma culture
			// below can see how the decimal point is read.
			string Waypoint = "Speed=8\nSpeedStep=0\nRandStartRange=0\nRandEndRange=0\nLong=-355584.5\nLat=6533856\nHeight=0\n";
			// {0} is replaced by the group number; this unit section has no waypoints of its own.
			string Unit = "GameEntryDate=19390901\nGameExitDate=19450508\n[RndGroup {0}.RndUnit 1]\nClass=Tanker\nType=9\nOrigin=British\nCommander=0\n";
			File.WriteAllText(Path.Combine(Folder, "RND.mis"), "[RndGroup 1]\nGroupName=Lost\n" + string.Format(Unit, 1) +
				"[RndGroup 2]\nGroupName=Kept\n" + string.Format(Unit, 2) + "[RndGroup 2.Waypoint 1]\n" + Waypoint);
			CRndReader Rnd = new CRndReader(Path.Combine(Folder, "RND.mis"));
			Rnd.Parse();
			// RndGroup 1 has no waypoint and is dropped, yet the reader goes on and keeps RndGroup
			// 2.
			Assert.Equal("Kept", ((CGroup)Assert.Single(Rnd.RndGroups)).Name);

			// a script layer without single units, whose first group's unit has no waypoints
			File.WriteAllText(Path.Combine(Folder, "SCR.mis"), "[Group 1]\nGroupName=Lost\n\n" + scrUnit("[Group 1.Unit 1]") +
				"[Group 2]\nGroupName=Kept\n\n" + scrUnit("[Group 2.Unit 1]") + "[Group 2.Unit 1.Waypoint 1]\n" + Waypoint);
			CScrReader Scr = new CScrReader(Path.Combine(Folder, "SCR.mis"));
			Scr.Parse();
			// Unlike the RND reader, the script reader keeps both groups, including Group 1, which
			// has no waypoints.
			Assert.Equal(2, Scr.Groups.Count);
			// Group 2 ends up with two waypoints even though the file gives it only one waypoint
			// section.
			Assert.Equal(2, Scr.Groups.Item("Group 2").Waypoints.Count);

			// SH3's decimal point is kept under a comma culture
			CTestCampaign.UnderCommaCulture(delegate
			{
				// The same file is parsed again under de-DE, and the longitude must still come out
				// as -355584.5.
				Rnd = new CRndReader(Path.Combine(Folder, "RND.mis"));
				Rnd.Parse();
			});
			Assert.Equal(-355584.5, Rnd.RndGroups.Item(0).Waypoints.Item(0).Position.Longitude);
		}

		[Fact]
		public void StandingOrdersAndDictionaryFollowTheOutputLanguage()
		{
			CStandingOrder Order = CCampaign.StandingOrders.Item("Standing Orders");
			// With the English configuration, the standing order text and the dictionary names
			// come out in English.
			Assert.Equal("1. Attack", Order.TextLines.Item(0).Text);
			Assert.Equal("Large convoy", CDictionary.GroupTypeName(CSh3Types.GroupType.LargeConvoy));

			try
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.German;
				// Changing OutputLanguage alone is not enough; the dictionary must be initialized
				// again to load the German names.
				CDictionary.Initialize();
				Assert.Equal("Großer Geleitzug", CDictionary.GroupTypeName(CSh3Types.GroupType.LargeConvoy));
				Assert.Equal("Geleitzüge", CDictionary.TheaterEncounters(CSh3Types.TheaterEncounter.Convoys));
			}
			finally
			{
				// English is restored and the dictionary reloaded so that later tests get English
				// names again.
				CConfiguration.OutputLanguage = CSh3Types.Language.English;
				CDictionary.Initialize();
			}
		}
	}
}
