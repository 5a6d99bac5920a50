/*
 * Fills the shared static world tables for one period. initialize reads the period's theater file,
 * attaches convoy names to each theater and loads the cartographic names. Debug walks the loaded
 * theaters and their locations to count bases and groups, then prints those counts beside the
 * received counters.
 */
using Sh3Gen2.Database.World;
using Sh3Gen2.Database.World.Files;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Dictionary.Files;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Services;

namespace Sh3Gen2.Database.World
{
	public abstract partial class CWorld
	{
		/// <summary>
		/// Loads the theaters of the period with their quadrants, locations and convoy names, and the cartographic names.
		/// </summary>
		protected static void initialize(CPeriod Period)
		{
			// The theater file is named after the period's begin date. A period beginning 19390901
			// is read from Folder\19390901 with the theater file extension.
			CTheatersFile TheatersFile = new CTheatersFile(Period.BeginDate.ToString(), Period.Folder + @"\" + Period.BeginDate.ToString() + "." + CTheatersFile.Extension);
			Theaters = TheatersFile.Property_Theaters;
			
			// Must run after Theaters is replaced, because each theater's convoy names come from a
			// file named by that theater's key in the convoy names folder.
			foreach (CTheater t in Theaters)
			{
				CNamesCollectionFile ConvoysFile = new CNamesCollectionFile(t.Key + ".names", Period.Folder_Names_Convoys + @"\" + t.Key + "." + CNamesCollectionFile.Extension);
				t.Convoys = ConvoysFile.Property_NamesCollection;
			}
			
			CNamesCollectionFile CartographicFile = new CNamesCollectionFile("Cartographic.names", CConfiguration.Sh3GenDictionaryFolder + @"\Cartographic." + CNamesCollectionFile.Extension, true);
			CartographicNames = CartographicFile.Property_NamesCollection;
		}
		
		public static void Debug()
		{
			foreach (CTheater t in Theaters)
			{
				// Counts accumulate in the static fields and are never reset, so a second call
				// adds the same totals again. Air and naval bases at both theater and location
				// level all go into the one base count.
				m_BasesCounted = m_BasesCounted + t.AirBases.Count;
				m_BasesCounted = m_BasesCounted + t.NavalBases.Count;
				m_GroupsCounted = m_GroupsCounted + t.Groups.Count;
				foreach (CLocation l in t.Locations)
				{
					m_BasesCounted = m_BasesCounted + l.AirBases.Count;
					m_BasesCounted = m_BasesCounted + l.NavalBases.Count;
					m_GroupsCounted = m_GroupsCounted + l.Groups.Count;
				}
			}
			
			//Debug
			CDebug.Print(m_GroupsReceived.ToString() + " groups added.");
			CDebug.Print(m_GroupsCounted.ToString() + " groups counted.");
			CDebug.Print(m_BasesReceived.ToString() + " bases added.");
			CDebug.Print(m_BasesCounted.ToString() + " bases counted.");
		}

		public static CTheaters Theaters = new CTheaters();
		public static CLocations Locations = new CLocations();
		public static CQuadrants Quadrants = new CQuadrants();
		public static CBases AirBases = new CBases();
		public static CBases NavalBases = new CBases();
		public static CNamesCollection CartographicNames = new CNamesCollection();
		public static int m_BasesReceived = 0;
		public static int m_BasesCounted = 0;		
		public static int m_GroupsReceived = 0;
		public static int m_GroupsCounted = 0;
	}
}
