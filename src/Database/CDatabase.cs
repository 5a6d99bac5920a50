/*
 * Builds the game database for a campaign. The start date is an integer in yyyymmdd form and
 * selects a historical period. That period then drives loading the world, then the campaign, then
 * the dictionary.
 */
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.World;

namespace Sh3Gen2.Database
{
	public abstract class CDatabase
	{
		public static void Initialize(string CampaignName, int CampaignDate)
		{
			CCampaign.Name = CampaignName;
			CPeriod Period = GetPeriod(CampaignDate);
			CWorld.Initialize(Period);
			CCampaign.Initialize(CampaignName, CampaignDate, Period);
			CDictionary.Initialize();
		}

		/// <summary>
		/// Maps a yyyymmdd date to a fixed period using inclusive ranges. For example, 19400615
		/// falls in 19400601–19411131 and gives "The Happy Times". Dates before 19390901 give the
		/// first period, and any date past 19440631 gives the last.
		/// </summary>
		protected static CPeriod GetPeriod(int Date)
		{
			if (Date < 19390901)
			{
				return new CPeriod("The Road To War", "The Road To War", 19330101, 19390830);
			}
			else if (Date >= 19390901 & Date <= 19400531)
			{
				return new CPeriod("The Torpedo Crisis", "The Torpedo Crisis", 19390901, 19400531);
			}
			else if (Date >= 19400601 & Date <= 19411131)
			{
				return new CPeriod("The Happy Times", "The Happy Times", 19400601, 19411131);
			}
			else if (Date >= 19411201 & Date <= 19420731)
			{
				return new CPeriod("Operation Drumbeat", "Operation Drumbeat", 19411201, 19420731);
			}
			else if (Date >= 19420801 & Date <= 19430431)
			{
				return new CPeriod("Radar", "Radar", 19420801, 19430431);
			}
			else if (Date >= 19430501 & Date <= 19440631)
			{
				return new CPeriod("Hunted", "Hunted", 19430501, 19440631);
			}
			else
			{
				return new CPeriod("The End", "The End", 19440701, 19450531);
			}
		}
	}
}
