using Sh3Gen2.Database.World;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Services;

namespace Sh3Gen2.Database.World
{
	public abstract partial class CWorld
	{
		public static void Debug()
		{
			foreach (CTheater t in Theaters)
			{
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
