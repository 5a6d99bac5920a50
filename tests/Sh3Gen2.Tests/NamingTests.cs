/*
 * Tests how group names are handed out from the shipped dictionary and the name pools of the
 * campaign, which is loaded once for all tests. Names given out stay used for the rest of the run,
 * so each test works on its own pool: DDTribal, the merchants of Group 5, or fresh factions. The
 * loop counts rely on random draws that cover every case with near certainty. MissionTests checks
 * mission texts in both languages and the line break that Format adds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Patrol;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.World;
using Sh3Gen2.Services;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Group names from the shipped dictionary and the name pools of 19400601.
	/// </summary>
	public class NamingTests
	{
		public NamingTests()
		{
			CTestCampaign.Load();
		}

		protected CGroup group(CSh3Types.GroupType Type, string Class)
		{
			// A Guid key keeps each helper group apart from the others added to the British
			// faction.
			CGroup Group = new CGroup(Guid.NewGuid().ToString(), CSh3Types.Source.Scr_Layer);
			CUnit Unit = new CUnit("Unit 1", CSh3Types.Source.Scr_Layer);
			Unit.Class = Class;
			Group.Units.Add(Unit);
			Group.Type = Type;
			Group.Category = CSh3Types.GetGroupCategory(Type);
			// The group is added to the British faction so that name lookups use that faction's
			// pools.
			CCampaign.Period.Factions.Item("British").AddGroup(Group);
			return Group;
		}

		[Fact]
		public void WarshipGetsItsRealNameWithTheTypeAbbreviation()
		{
			string Name = CDictionary.GetRealName(CWorld.Locations.Item("Bergen").Groups.Item("Unit 3"));
			// Either name is accepted, because the pick is random.
			Assert.Contains(Name, new string[] { "CA Admiral Hipper", "CA Prinz Eugen" });
		}

		[Fact]
		public void RealNamesAreNotHandedOutTwice()
		{
			CGroup Destroyer = group(CSh3Types.GroupType.Destroyer, "DDTribal");
			List<string> Names = new List<string>();

			// Sixteen different "DD " names come out before the pool is exhausted; the seventeenth
			// call falls back to the generic "Allied Destroyer".
			for (int i = 0; i < 16; i++)
			{
				string Name = CDictionary.GetRealName(Destroyer);
				Assert.StartsWith("DD ", Name);
				Assert.DoesNotContain(Name, Names);
				Names.Add(Name);
			}
			Assert.Equal("Allied Destroyer", CDictionary.GetRealName(Destroyer));
		}

		[Fact]
		public void MerchantFallsBackToGenericThenAbstractName()
		{
			CGroup Merchant = CWorld.Theaters.Item("North Sea").Groups.Item("Group 5");
			List<string> Names = new List<string>();

			for (int i = 0; i < 5; i++)
			{
				Names.Add(CDictionary.GetRealName(Merchant));
			}
			// Sorting makes the check independent of draw order: five real names come out, and the
			// sixth call gives the abstract name.
			Assert.Equal(new string[] { "SS Baron Blythswood", "SS Empire Merchant", "SS Harbledown", "SS Kafiristan", "SS Thistlegarth" }, Names.OrderBy(Name => Name, StringComparer.Ordinal));
			Assert.Equal("Allied Medium merchant", CDictionary.GetRealName(Merchant));
		}

		[Fact]
		public void AnyNameOfAFactionPoolCanComeOutFirst()
		{
			HashSet<string> Firsts = new HashSet<string>();

			// A new two-name pool is built each round; after 100 rounds each name should have come
			// first at least once, with a chance of missing one of about one in 2^99.
			for (int i = 0; i < 100; i++)
			{
				CFaction Faction = new CFaction("Test", "Test");
				CNames Destroyers = new CNames("DDTest");
				Destroyers.Add(new CName("1", "Alpha"));
				Destroyers.Add(new CName("2", "Beta"));
				Faction.AddRealNames(Destroyers);
				Faction.AddGenericName("Merchants", "SS Gamma");
				Faction.AddGenericName("Merchants", "SS Delta");
				Firsts.Add(Faction.GetRealName("DDTest"));
				Firsts.Add(Faction.GetGenericName("Merchants"));
			}
			Assert.Equal(new string[] { "Alpha", "Beta", "SS Delta", "SS Gamma" }, Firsts.OrderBy(Name => Name, StringComparer.Ordinal));
		}

		[Fact]
		public void ConvoyIsNamedFromItsTheater()
		{
			HashSet<string> Prefixes = new HashSet<string>();

			for (int i = 0; i < 200; i++)
			{
				string Name = CDictionary.GetRealName(CWorld.Theaters.Item("North Sea").Groups.Item("RndGroup 1"));
				Assert.Matches("^Convoy F[NS]-[0-9][0-9]$", Name);
				// "Convoy " is seven characters long, so Substring(7, 3) takes the prefix, such as
				// "FN-" from "Convoy FN-12".
				Prefixes.Add(Name.Substring(7, 3));
			}
			Assert.Equal(new string[] { "FN-", "FS-" }, Prefixes.OrderBy(Prefix => Prefix, StringComparer.Ordinal));
		}

		[Fact]
		public void SubmarineNumberFollowsThePatrolYear()
		{
			CGroup Submarine = CWorld.Theaters.Item("North Sea").Groups.Item("Unit 1");
			// The patrol is moved to October 1939, and the numbers drawn must fall between 1 and
			// 99.
			CPatrol.Initialize(new DateTime(1939, 10, 1), new DateTime(1939, 11, 1), new DateTime(1939, 9, 1));

			for (int i = 0; i < 200; i++)
			{
				// Everything after the first two characters of the name must parse as the number.
				int Number = int.Parse(CDictionary.GetRealName(Submarine).Substring(2));
				Assert.InRange(Number, 1, 99);
			}
		}
	}

	/// <summary>
	/// Mission objective texts.
	/// </summary>
	public class MissionTests
	{
		[Fact]
		public void MissionTextFollowsTheLanguageAndBreaksAfterSixtyCharacters()
		{
			CRealMission Mission = new CRealMission("1");
			try
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.German;
				Mission.Set_Patrol("AN");
				// The patrol text comes out in German while the language is set to German.
				Assert.Equal("Ihr Auftrag ist, Quadrant AN zu patrouillieren und Meldungen über alle gegnerischen Schiffsbewegungen zu übermitteln.", Mission.Text);
			}
			finally
			{
				CConfiguration.OutputLanguage = CSh3Types.Language.English;
			}

			Mission.Set_HuntForConvoy("HX-48", "AM");
			// Format breaks TextLine with "|" after "sector", 67 characters in, while Text stays
			// whole.
			Mission.Format();

			Assert.Equal("U-Boat reports indicate that convoy HX-48 is sailing through sector AM. Patrol area AM and take up pursuit of HX-48.", Mission.Text);
			Assert.Equal("U-Boat reports indicate that convoy HX-48 is sailing through sector|AM. Patrol area AM and take up pursuit of HX-48.", Mission.TextLine.Text);
		}
	}
}
