using System;
using Xunit;

using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Campaign;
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
			Assert.True(CWorld.Quadrants.Item("AN").Groups.Contains(NorthSea.Groups.Item("Unit 1")));
			Assert.Equal("Dogger Bank", NorthSea.Groups.Item("Unit 1").CartographicLocation);
			Assert.Equal("Admiral Hipper", CWorld.Locations.Item("Bergen").Groups.Item("Unit 3").Name);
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
			Assert.DoesNotContain("Abnormal termination", CTestCampaign.Log);
		}

		[Fact]
		public void UnitsOutsideTheAreasOrThePatrolWindowOrTheFactionsAreLeftOut()
		{
			Assert.Contains("Spatially off limits: [Group 4] (Convoy SC 3)", CTestCampaign.Log);
			Assert.Contains("Spatially off limits: [[NavalBase 8] (Reykjavik naval base)", CTestCampaign.Log);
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
			Assert.Equal("German", CWorld.Locations.Item("Lorient").NavalBases.Item(0).Faction.Key);
			Assert.Single(CWorld.Locations.Item("Lorient").NavalBases);
		}

		[Fact]
		public void LocationsTakeTheAllegianceOfTheirBasesOrGroups()
		{
			Assert.Equal("British", CWorld.Locations.Item("Scapa Flow").Faction.Key);
			Assert.Equal("German", CWorld.Locations.Item("Bergen").Faction.Key);
			Assert.Equal("Unknown", CWorld.Locations.Item("Torshavn").Faction.Key);
			Assert.Contains("Allegiance for Location Torshavn set to \"Unknown\".", CTestCampaign.Log);
		}

		[Fact]
		public void StandingOrdersAndDictionaryFollowTheOutputLanguage()
		{
			CStandingOrder Order = CCampaign.StandingOrders.Item("Standing Orders");
			Assert.Equal("1. Attack", Order.TextLines.Item(0).Text);
			Assert.Equal("Large convoy", CDictionary.GroupTypeName(CSh3Types.GroupType.LargeConvoy));

			try
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.German;
				CDictionary.Initialize();
				Assert.Equal("Großer Geleitzug", CDictionary.GroupTypeName(CSh3Types.GroupType.LargeConvoy));
				Assert.Equal("Geleitzüge", CDictionary.TheaterEncounters(CSh3Types.TheaterEncounter.Convoys));
			}
			finally
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.English;
				CDictionary.Initialize();
			}
		}
	}
}
