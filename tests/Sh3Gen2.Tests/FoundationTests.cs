/*
 * Tests keyed collections, the comma-separated strings of points and annotations, random variation
 * within a delta, and the conversion of dates to integers.
 */
using System;
using Xunit;

using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Services;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Keyed collections, geometry strings, random variation and dates.
	/// </summary>
	public class FoundationTests
	{
		/// <summary>
		/// Builds a collection of twelve names in which key "n" maps to "Name n", so that
		/// assertKeys can check every key against its name.
		/// </summary>
		protected CNames names()
		{
			CNames Names = new CNames("Test");
			for (int i = 1; i <= 12; i++)
			{
				Names.Add(new CName(i.ToString(), "Name " + i.ToString()));
			}
			return Names;
		}

		protected void assertKeys(CNames Names)
		{
			foreach (string Key in Names.GetKeyList())
			{
				Assert.Equal("Name " + Key, Names.Item(Key).Name);
			}
		}

		[Fact]
		public void ItemsStayRightAfterRemoveAndInsert()
		{
			CNames Names = names();
			// Removing an item from the middle must not shift the lookup of later keys.
			Names.Remove(Names.Item("5"));
			Assert.Equal("Name 7", Names.Item("7").Name);
			assertKeys(Names);

			Names = names();
			// Removing index 1 (key "2") moves "Name 3" to index 1, while key lookups still find
			// the right items.
			Names.RemoveAtIndex(1);
			Assert.Equal("Name 10", Names.Item("10").Name);
			Assert.Equal("Name 3", Names.Item(1).Name);
			assertKeys(Names);

			Names.RemoveAtKey("11");
			Assert.False(Names.Contains(new CName("11", "Name 11")));
			// After the insert at index 2, there are 12 - 2 + 1 = 11 items.
			Names.Insert(new CName("13", "Name 13"), 2);
			Assert.Equal("Name 13", Names.Item(2).Name);
			Assert.Equal(11, Names.Count);
			assertKeys(Names);
		}

		[Fact]
		public void CompiledGeometryStrings()
		{
			Assert.Equal("12,-7,3", new C3dPoint(12, -7, 3).Compiled);
			// An annotation's string gains a zero height and then its text, after the two
			// coordinates.
			Assert.Equal("12,-7,0,Convoy", new CAnnotation(new C2dPoint(12, -7), "Convoy").Compiled);
		}

		[Fact]
		public void RandomizeStaysWithinDelta()
		{
			for (int i = 0; i < 200; i++)
			{
				// Over 200 draws, every result must stay within plus or minus the delta of the
				// centre: ±50 on each axis and ±2.5 on the scalar.
				C2dPoint Point = CRandom.Randomize(new C2dPoint(1000, 2000), 50);
				Assert.InRange(Point.Longitude, 950, 1050);
				Assert.InRange(Point.Latitude, 1950, 2050);
				Assert.InRange(CRandom.Randomize(10.0, 2.5), 7.5, 12.5);
			}
		}

		[Fact]
		public void ToIntGivesYearMonthDay()
		{
			// The date becomes year * 10000 + month * 100 + day, so 15 June 1940 gives 19400615.
			Assert.Equal(19400615, CConversion.ToInt(new DateTime(1940, 6, 15)));
		}
	}
}
