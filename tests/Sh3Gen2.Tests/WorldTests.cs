/*
 * Tests world queries on the campaign that CTestCampaign loads once: cartographic names by
 * language, situation counts for theaters and locations, rectangle edges, grid squares and convoy
 * names per faction. Language changes are undone in a finally block.
 */
using System;
using Xunit;

using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.World;
using Sh3Gen2.Services;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// World queries on the loaded campaign.
	/// </summary>
	public class WorldTests
	{
		public WorldTests()
		{
			CTestCampaign.Load();
		}

		[Fact]
		public void CartographicNamesByLanguage()
		{
			CQuadrant Quadrant = CWorld.Quadrants.Item("AN");
			CQuadrant Added = new CQuadrant("ZZ", "ZZ");
			// ZZ gets a name only in German, so in English its lookup returns null.
			CWorld.AddCartographicName("ZZ", "Testbank", CSh3Types.Language.German);

			Assert.Equal("Dogger Bank", CWorld.GetCartographicName(Quadrant));
			Assert.Null(CWorld.GetCartographicName(Added));
			try
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.German;
				// In German, AN takes its German name.
				Assert.Equal("Doggerbank", CWorld.GetCartographicName(Quadrant));
				Assert.Equal("Testbank", CWorld.GetCartographicName(Added));
			}
			finally
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.English;
			}
		}

		[Fact]
		public void CalculateSituationCountsAlliedGroupsByCategoryAndNeutrals()
		{
			CTheater West = CWorld.Theaters.Item("Western Approaches");
			// Western Approaches must count one convoy, two hunter groups, one support group and
			// one neutral.
			West.CalculateSituation();
			Assert.Equal(1, West.NumConvoys);
			Assert.Equal(2, West.NumHunters);
			Assert.Equal(1, West.NumSupports);
			Assert.Equal(1, West.NumNeutrals);

			CTheater NorthSea = CWorld.Theaters.Item("North Sea");
			NorthSea.CalculateSituation();
			Assert.Equal(1, NorthSea.NumMerchants);
			Assert.Equal(1, NorthSea.NumConvoys);
			Assert.Equal(0, NorthSea.NumWarships);

			CLocation Scapa = CWorld.Locations.Item("Scapa Flow");
			Scapa.CalculateSituation();
			// Scapa Flow counts three warships.
			Assert.Equal(3, Scapa.NumWarships);
		}

		[Fact]
		public void RectangleHoldsItsLowerLeftEdgesOnly()
		{
			CRectangle Rectangle = new CRectangle("1", new C2dPoint(0, 0), new C2dPoint(100, 50));
			// The rectangle is half-open: points on its left and lower edges are inside, points on
			// its right or upper edge are outside.
			Assert.True(Rectangle.ContainsPoint(new C2dPoint(0, 0)));
			Assert.True(Rectangle.ContainsPoint(new C2dPoint(99.9, 49.9)));
			Assert.False(Rectangle.ContainsPoint(new C2dPoint(100, 10)));
			Assert.False(Rectangle.ContainsPoint(new C2dPoint(10, 50)));
			Assert.False(Rectangle.ContainsPoint(new C2dPoint(-0.1, 10)));
		}

		[Fact]
		public void GridSquaresAndConvoysBelongToTheirArea()
		{
			CQuadrant Quadrant = CWorld.Quadrants.Item("AN");
			// A grid square belongs to the quadrant named by its code: AN is inside, AM is not.
			Assert.True(Quadrant.ContainsGridSquare(new CGridSquare("1", "AN", 5)));
			Assert.False(Quadrant.ContainsGridSquare(new CGridSquare("2", "AM", 5)));

			CTheater Theater = new CTheater("Test", "Test");
			CFaction British = CCampaign.Period.Factions.Item("British");
			// Both convoy names go under the British entry, so Convoys holds a single faction
			// entry with two names.
			Theater.AddConvoy(British, new CName("1", "HX-"));
			Theater.AddConvoy(British, new CName("2", "SC-"));
			Assert.Equal("SC-", Theater.Convoys.Item("British").Item("2").Name);
			Assert.Single(Theater.Convoys);
		}
	}
}
