using System;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.World;
using Sh3Gen2.Foundation.Geometry;

namespace Sh3Gen2.Database.Patrol
{
    /// <summary>
    /// Class for characterizing a single patrol, and caching already generated objectives.
    /// </summary>
    public abstract class CPatrol
    {
		public static string PatrolArea = null;
		
        public static DateTime OrderStartDate;
        public static DateTime StartDate;
        public static DateTime EndDate;

        public static int Year;
        public static int Start;
        public static int End;
        public static int Earliest;
        public static int Latest;

        /// <summary>
        /// Conditionally cached list of available valuable locations the player may be contacted to search.
        /// </summary>
        public static CLocations ValuableLocations = new CLocations();

        /// <summary>
        /// Conditionally cached list of available valuable targets the player may be contacted to patrol
        /// </summary>
        public static CGroups ValuableTargets = new CGroups();

        /// <summary>
        /// Cached list of available enemy airbases
        /// </summary>
        public static CBases EnemyAirbases = new CBases();

        /// <summary>
        /// Cached list of generated objectives
        /// </summary>
        public static CRealMissions MissionObjectives = new CRealMissions();

        /// <summary>
        /// Current patrol theater. This is the highest abstraction for a geographic entity in the game, e.g. Theater.GIUK
        /// </summary>
        public static CTheater Theater;
		
		/// <summary>
		/// Start/End and Earliest/Latest receive the same day numbers here. InsidePeriod reads
		/// Earliest/Latest and InsidePatrol reads Start/End, so both tests agree right after this
		/// call.
		/// </summary>
		public static void Initialize(DateTime p_StartDate, DateTime p_EndDate, DateTime p_OrderStartDate)
		{
			Start = Services.CConversion.ToInt(p_StartDate);
			End = Services.CConversion.ToInt(p_EndDate);
			
			Earliest = Services.CConversion.ToInt(p_StartDate);
			Latest = Services.CConversion.ToInt(p_EndDate);
			
			StartDate = p_StartDate;
			EndDate = p_EndDate;
			OrderStartDate = p_OrderStartDate;
			
			Year = StartDate.Year;
		}
		
		/// <summary>
		/// True when [GameEntryDate, GameExitDate] overlaps [Earliest, Latest], ends inclusive.
		/// With Earliest=10 and Latest=20: 15..30 is true, 5..25 is true (it spans Earliest), and
		/// 5..9 is false.
		/// </summary>
		public static bool InsidePeriod(int GameEntryDate, int GameExitDate)
		{
			bool Inside = false;
			if ((Earliest >= GameEntryDate) && (Earliest <= GameExitDate))
			{
				Inside = true;
			}
			if ((Latest >= GameEntryDate) && (Latest <= GameExitDate))
			{
				Inside = true;
			}
			// Catches a game range that lies wholly inside the period, which the two checks above
			// miss.
			if ((GameEntryDate >= Earliest) && (GameEntryDate <= Latest))
			{
				Inside = true;
			}
			
			return Inside;
		}
		
		/// <summary>
		/// The same inclusive overlap test as InsidePeriod, against Start/End.
		/// </summary>
		public static bool InsidePatrol(int GameEntryDate, int GameExitDate)
		{
			bool Inside = false;
			if ((Start >= GameEntryDate) && (Start <= GameExitDate))
			{
				Inside = true;
			}
			if ((End >= GameEntryDate) && (End <= GameExitDate))
			{
				Inside = true;
			}
			if ((GameEntryDate >= Start) && (GameEntryDate <= End))
			{
				Inside = true;
			}
			
			return Inside;
		}
    }
}
