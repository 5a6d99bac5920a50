/*
 * Tests choosing a campaign period by date, and the overlap checks of periods and of the patrol
 * window.
 */
using System;
using Xunit;

using Sh3Gen2.Database;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Patrol;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Derives from CDatabase so the test can call GetPeriod directly.
	/// </summary>
	public class PeriodTests : CDatabase
	{
		/// <summary>
		/// Each date is paired with the begin date of the period that should hold it; 19400531
		/// still belongs to the period of 19390901, and 19400601 opens the next one.
		/// </summary>
		[Theory]
		[InlineData(19390831, 19330101)]
		[InlineData(19390901, 19390901)]
		[InlineData(19400531, 19390901)]
		[InlineData(19400601, 19400601)]
		[InlineData(19411130, 19400601)]
		[InlineData(19411201, 19411201)]
		[InlineData(19420801, 19420801)]
		[InlineData(19440630, 19430501)]
		[InlineData(19450101, 19440701)]
		public void GetPeriodLoadsThePeriodOfTheDate(int Date, int BeginDate)
		{
			CTestCampaign.Configure();
			// GetPeriod loads from the campaign named here, using the folder set by Configure.
			CCampaign.Name = "Campaign";

			CPeriod Period = GetPeriod(Date);

			Assert.Equal(BeginDate, Period.BeginDate);
			Assert.Same(CPeriod.Axis, Period.Factions.Item("German").Side);
		}

		[Fact]
		public void InsidePeriodAndInsidePatrolTakeOverlappingRanges()
		{
			CPeriod Period = new CPeriod("The Happy Times", "The Happy Times", 19400601, 19411131);
			// Ranges count as inside when they overlap the period: ending on the begin day counts,
			// ending the day before does not.
			Assert.False(Period.InsidePeriod(19390901, 19400531));
			Assert.True(Period.InsidePeriod(19390901, 19400601));
			Assert.True(Period.InsidePeriod(19410101, 19410201));
			Assert.True(Period.InsidePeriod(19390901, 19450508));
			Assert.False(Period.InsidePeriod(19411201, 19450508));

			// The patrol runs from 15 June to 16 July 1940, with standing orders reaching back to
			// 16 May.
			CPatrol.Initialize(new DateTime(1940, 6, 15), new DateTime(1940, 7, 16), new DateTime(1940, 5, 16));
			Assert.False(CPatrol.InsidePatrol(19390901, 19400614));
			// A range starting on the patrol's last day, 19400716, still overlaps it.
			Assert.True(CPatrol.InsidePatrol(19400716, 19450508));
			Assert.True(CPatrol.InsidePatrol(19400620, 19400625));
			Assert.True(CPatrol.InsidePeriod(19390901, 19450508));
			// CPatrol.InsidePeriod rejects a range that starts after the patrol ends.
			Assert.False(CPatrol.InsidePeriod(19400717, 19450508));
		}
	}
}
