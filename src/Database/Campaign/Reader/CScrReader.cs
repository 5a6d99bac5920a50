/*
 * Parses a scenario layer file into three lists of unit groups: numbered groups, single units and
 * ordnance units. Each is kept only if it has at least one unit inside the current period and at
 * least one position. Parse first splits the file's lines into three buffers at the "[Unit 1]" and
 * "[OrdnanceUnit 1]" markers, each ending in an "[END]" sentinel, then runs one parser per buffer.
 * Each parser moves a line cursor through its buffer and reads fields at fixed offsets from
 * section headers, so the expected line layout lives in those offsets. Unit factions are looked up
 * in CCampaign.Period, which must be set before Parse or every unit read fails and is logged.
 */
using System;

namespace Sh3Gen2.Database.Campaign.Reader
{
	/// <summary>
	/// Read file "Campaign.NN/Layer/Group.NNN/SCR-TMA-MMM-YY.scr" and adds AI orders for ships and airplanes.
	/// </summary>
	public class CScrReader : CParser
	{
		#region Property Groups
		public Sh3Gen2.Database.Units.CGroups Groups
		{
			get
			{
				return m_Groups;
			}
		}
		#endregion
		
		#region Property Units
		public Sh3Gen2.Database.Units.CGroups Units
		{
			get
			{
				return m_Units;
			}
		}
		#endregion
		
		#region Property Ordnance
		public Sh3Gen2.Database.Units.CGroups Ordnance
		{
			get
			{
				return m_OrdnanceUnits;
			}
		}
		#endregion
		
		#region Class Members
		/// <summary>
		/// Result lists exposed by Groups, Units and Ordnance; the groups in them are keyed "Group
		/// N", "Unit N" or "Ordnance N".
		/// </summary>
		protected Sh3Gen2.Database.Units.CGroups m_Groups = new Sh3Gen2.Database.Units.CGroups();
		protected Sh3Gen2.Database.Units.CGroups m_Units = new Sh3Gen2.Database.Units.CGroups();
		protected Sh3Gen2.Database.Units.CGroups m_OrdnanceUnits = new Sh3Gen2.Database.Units.CGroups();
		
		/// <summary>
		/// Line slices made by initializeBuffers, each ending in an "[END]" sentinel line that
		/// stops the parsers' inner loops.
		/// </summary>
		protected string[] m_GroupBuffer;
		protected string[] m_UnitBuffer;
		protected string[] m_OrdnanceBuffer;
		#endregion
		
		#region Class Constructor & Destructor
		/// <summary>
		/// Initialize class (Constructor).
		/// </summary>
		public CScrReader(string Path) : base(Path)
		{}
		#endregion
		
		#region Method Parse
		/// <summary>
		/// Splits the file, then runs the three parsers in order, each in its own try, so a failure
		/// in one section loses only the rest of that section and is logged through CDebug.Print.
		/// </summary>
		public void Parse()
		{
			initializeBuffers();
			
			try
			{
				parseGroups();
			}
			catch
			{
				Services.CDebug.Print("Campaign_SCR:Abnormal termination (parseGroups)");
			}
			
			try
			{
				parseUnits();
			}
			catch
			{
				Services.CDebug.Print("Campaign_SCR:Abnormal termination (parseUnits)");
			}
			
			try
			{
				parseOrdnance();
			}
			catch
			{
				Services.CDebug.Print("Campaign_SCR:Abnormal termination (parseOrdnance)");
			}
		}
		
		protected void initializeBuffers()
		{
			m_BufferFile.Read(1000000);
			
			string[] lines = m_BufferFile.Buffer;
			
			// Search for terminator: [Unit 1]
			int unitIndex = 0;
			
			// Search for terminator: [OrdnanceUnit 1]
			int ordnanceIndex = 0;
			
			// The loop does not stop at a match, so if a marker appears more than once the last
			// occurrence wins; a marker on the first line (index 0) counts as absent.
			for (int i = 0; i < lines.GetLength(0); i++)
			{
				if (lines[i] == "[Unit 1]")
				{
					unitIndex = i;
				}
				
				if (lines[i] == "[OrdnanceUnit 1]")
				{
					ordnanceIndex = i;
				}
			}
			
			if (ordnanceIndex == 0)
			{
				ordnanceIndex = lines.GetLength(0);
			}
			
			if (unitIndex == 0)
			{
				unitIndex = ordnanceIndex;
			}
			
			// Group buffer
			m_GroupBuffer = new String[unitIndex+1];
			
			// Unit buffer
			m_UnitBuffer = new String[ordnanceIndex-unitIndex+1];
			
			// Ordnance Buffer
			m_OrdnanceBuffer = new String[lines.Length-ordnanceIndex+1];
			
			// Feed groups buffer
			for (int i = 0; i < unitIndex; i++)
			{
				m_GroupBuffer[i] = lines[i];
			}
			// Each buffer has one slot more than its slice; that last slot holds the sentinel, so
			// no slot stays null.
			m_GroupBuffer[m_GroupBuffer.Length-1] = "[END]";
			
			// Feed units buffer
			int j = 0;
			for (int i = unitIndex; i < ordnanceIndex; i++)
			{
				m_UnitBuffer[j] = lines[i];
				
				j++;
			}
			m_UnitBuffer[m_UnitBuffer.Length-1] = "[END]";
			
			// Feed ordnance buffer
			j = 0;
			for (int i = ordnanceIndex; i < lines.Length; i++)
			{
				m_OrdnanceBuffer[j] = lines[i];
				
				j++;
			}
			m_OrdnanceBuffer[m_OrdnanceBuffer.Length-1] = "[END]";
		}

		
		/// <summary>
		/// Reads "[Group N]" sections in three phases per group: units up to unit 1's first
		/// waypoint, the waypoints of unit 1, then the remaining units, which get no position of
		/// their own.
		/// </summary>
		protected void parseGroups()
		{
			// groupCounter advances only when its header is found, so groups must be numbered 1,
			// 2, 3 in file order; after a gap or an out-of-order header no later group is matched.
			int groupCounter = 1;
			
			for (int i = 0; i < m_GroupBuffer.GetLength(0); i++)
			{
				// Find '[Group ' to begin
				if (m_GroupBuffer[i] == "[Group " + groupCounter.ToString() + "]")
				{
					// Found Group
					Sh3Gen2.Database.Units.CGroup group = new Sh3Gen2.Database.Units.CGroup("Group "+groupCounter.ToString(), Foundation.Types.CSh3Types.Source.Scr_Layer);
					
					// Group name
					if (find(m_GroupBuffer, i+1, "GroupName") == true)
					{
						// GroupName is optional and must directly follow the header; when absent,
						// group.Name stays as the constructor set it.
						group.Name = parseString(m_GroupBuffer[i+1]);
						i++;
					}
					
					// Go through all units per faction
					int unitCounter = 1;
					
					// Parse all group units
					while (m_GroupBuffer[i+1] != "[Group " + groupCounter.ToString() + ".Unit 1.Waypoint 1]" & m_GroupBuffer[i+1] != ("[Group " + (groupCounter+1).ToString() + "]") & m_GroupBuffer[i+1] != ("[END]"))
					{
						// The surrounding loop stops when the next line is unit 1's first
						// waypoint, the next group header or the sentinel. Because it tests i+1
						// and ends with i++, it exits with that stopper on the next line, and the
						// following loop or the outer for then steps onto it. Unit headers must
						// also be numbered consecutively.
						if (m_GroupBuffer[i] == "[Group " + groupCounter.ToString() + ".Unit " + unitCounter.ToString() + "]")
						{
							// Found Unit of a group
							
							Sh3Gen2.Database.Units.CUnit unit = new Sh3Gen2.Database.Units.CUnit("Unit "+unitCounter.ToString(), Foundation.Types.CSh3Types.Source.Scr_Layer);
							
							// An exception while reading a unit, such as a bad number or an
							// unknown Origin key, drops that unit only and logs it; the cursor
							// keeps any advances already made and unitCounter still moves on.
							try
							{
								// Read dates before initializing the ship.
								int startDate = 0;
								int endDate = 0;
								
								double longitude = 0;
								double latitude = 0;
								
								bool hasLongitude = false;
								bool hasLatitude = false;
								
								// Get unit
								if (find(m_GroupBuffer, i+1, "Name") == true)
								{
									// The unit's Name line is skipped, not stored.
									i++;
								}
								if (find(m_GroupBuffer, i+1, "Class") == true)
								{
									unit.Class = parseString(m_GroupBuffer[i+1]);
									i++;
								}
								if (find(m_GroupBuffer, i+1, "Type") == true)
								{
									// Type is a raw integer cast to UnitType, and the category is
									// derived from it at once.
									unit.Type = (Foundation.Types.CSh3Types.UnitType)parseInteger(m_GroupBuffer[i+1]);
									unit.Category = Foundation.Types.CSh3Types.GetUnitCategory(unit.Type);
									i++;
								}
								if (find(m_GroupBuffer, i+1, "Origin") == true)
								{
									// Origin is a faction key looked up in the current period's
									// factions; an unknown key throws and the unit is dropped.
									unit.Faction = CCampaign.Period.Factions.Item(parseString(m_GroupBuffer[i+1]));
									i++;
								}
								
								// Each read below looks for its key at a fixed distance from the
								// cursor and moves the cursor only when found, so an optional line
								// shifts later offsets. Example: with Origin at index 20 and
								// Loadout at 28, i becomes 21, GameEntryDate is sought at 29, i
								// becomes 22, GameExitDate is sought at 31 and i jumps to 31, then
								// Long is sought at 34 and Lat at 35.
								if (find(m_GroupBuffer, i+8, "Loadout") == true)
								{
									i++;
								}
								
								// Initialize available date for SH4 Mission Editor compatibility
								if (find(m_GroupBuffer, i+8, "GameEntryDate") == true)
								{
									// A missing date stays 0 and is passed to InsidePeriod as
									// such.
									startDate = parseInteger(m_GroupBuffer[i+8]);
									i++;
								}
								
								// Initialize expiracy date for SH4 Mission Editor compatibility
								if (find(m_GroupBuffer, i+9, "GameExitDate") == true)
								{
									endDate = parseInteger(m_GroupBuffer[i+9]);
									i += 9;
								}
								
								// Initialize position
								if (find(m_GroupBuffer, i+3, "Long") == true)
								{
									longitude = parseDouble(m_GroupBuffer[i+3]);
									hasLongitude = true;
									i += 3;
								}
								if (find(m_GroupBuffer, i+1, "Lat") == true)
								{
									latitude = parseDouble(m_GroupBuffer[i+1]);
									hasLatitude = true;
									i++;
								}
								
								// Is the date good ?
								if (Patrol.CPatrol.InsidePeriod(startDate, endDate) == true)
								{
									// Important: must have a position in order to be useful in a SH4 Mission File.
									if (hasLongitude == true)
									{
										// A unit outside the period is dropped together with its
										// position; a kept unit with both coordinates adds
										// waypoint "0" to the group, ahead of the numbered
										// waypoints read later.
										if (hasLatitude == true)
										{
											Sh3Gen2.Database.Units.CWaypoint waypoint = new Sh3Gen2.Database.Units.CWaypoint("0", new Foundation.Geometry.C2dPoint(longitude, latitude));
											
											group.Waypoints.Add(waypoint);
										}
									}
									
									// Add unit to corresponding the group.
									group.Units.Add(unit);
								}
							}
							catch
							{
								Services.CDebug.Print("Campaign_SCR: [Group " + groupCounter.ToString() + ".Unit " + unitCounter.ToString() + "] could not be read (" + group.Name + ")");
							}
							
							// Increment unit counter
							unitCounter++;
						}
						
						i++;
					}
					
					// Parse waypoints of the first group unit.
					int waypointCounter = 1;
					// Reads the waypoints of unit 1 only, stopping at the unit 2 header, the next
					// group or the sentinel; waypoint headers must be numbered consecutively from
					// 1.
					while (m_GroupBuffer[i+1] != ("[Group " + groupCounter.ToString() + ".Unit 2]") & m_GroupBuffer[i+1] != ("[Group " + (groupCounter+1).ToString() + "]") & m_GroupBuffer[i+1] != ("[END]"))
					{
						if (m_GroupBuffer[i] == "[Group " + groupCounter.ToString() + ".Unit 1.Waypoint " + waypointCounter.ToString() + "]")
						{
							// Found waypoint
							double longitude = 0;
							double latitude = 0;
							
							bool hasLongitude = false;
							bool hasLatitude = false;
							
							// Initialize position
							if (find(m_GroupBuffer, i+5, "Long") == true)
							{
								// Long is expected five lines below the waypoint header and Lat on
								// the line after it; a waypoint missing either is skipped but
								// still advances waypointCounter.
								longitude = parseDouble(m_GroupBuffer[i+5]);
								hasLongitude = true;
								i += 5;
							}
							if (find(m_GroupBuffer, i+1, "Lat") == true)
							{
								latitude = parseDouble(m_GroupBuffer[i+1]);
								hasLatitude = true;
								i++;
							}
							
							// Important: must have a position in order to be useful in a SH4 Mission File.
							if (hasLongitude == true)
							{
								if (hasLatitude == true)
								{
									Sh3Gen2.Database.Units.CWaypoint waypoint = new Sh3Gen2.Database.Units.CWaypoint(waypointCounter.ToString(), new Foundation.Geometry.C2dPoint(longitude, latitude));
									
									group.Waypoints.Add(waypoint);
								}
							}
							
							// Increment waypoint counter
							waypointCounter++;
						}
						
						i++;
					}
					
					// Parse remaining group units
					while (m_GroupBuffer[i+1] != ("[Group " + (groupCounter+1).ToString() + "]") & m_GroupBuffer[i+1] != ("[END]"))
					{
						// Third phase: units after unit 1's waypoints are read like the first
						// ones, except that no position is taken and a found GameExitDate moves
						// the cursor by one line instead of nine.
						if (m_GroupBuffer[i] == "[Group " + groupCounter.ToString() + ".Unit " + unitCounter.ToString() + "]")
						{
							// Found Unit of a group
							
							Sh3Gen2.Database.Units.CUnit unit = new Sh3Gen2.Database.Units.CUnit("Unit "+unitCounter.ToString(), Foundation.Types.CSh3Types.Source.Scr_Layer);
							
							try
							{
								// Read dates before initializing the ship.
								int startDate = 0;
								int endDate = 0;
								// Get unit
								if (find(m_GroupBuffer, i+1, "Name") == true)
								{
									i++;
								}
								if (find(m_GroupBuffer, i+1, "Class") == true)
								{
									unit.Class = parseString(m_GroupBuffer[i+1]);
									i++;
								}
								if (find(m_GroupBuffer, i+1, "Type") == true)
								{
									unit.Type = (Foundation.Types.CSh3Types.UnitType)parseInteger(m_GroupBuffer[i+1]);
									unit.Category = Foundation.Types.CSh3Types.GetUnitCategory(unit.Type);
									i++;
								}
								if (find(m_GroupBuffer, i+1, "Origin") == true)
								{
									unit.Faction = CCampaign.Period.Factions.Item(parseString(m_GroupBuffer[i+1]));
									i++;
								}
								
								if (find(m_GroupBuffer, i+8, "Loadout") == true)
								{
									i++;
								}
								
								// Initialize available date for SH4 Mission Editor compatibility
								if (find(m_GroupBuffer, i+8, "GameEntryDate") == true)
								{
									startDate = parseInteger(m_GroupBuffer[i+8]);
									i++;
								}
								
								// Initialize expiracy date for SH4 Mission Editor compatibility
								if (find(m_GroupBuffer, i+9, "GameExitDate") == true)
								{
									endDate = parseInteger(m_GroupBuffer[i+9]);
									i++;
								}
								
								// Is the date good ?
								if (Patrol.CPatrol.InsidePeriod(startDate, endDate) == true)
								{
									// Add unit to corresponding the group.
									group.Units.Add(unit);
								}
							}
							catch
							{
								Services.CDebug.Print("Campaign_SCR: [Group " + groupCounter.ToString() + ".Unit " + unitCounter.ToString() + "] could not be read (" + group.Name + ")");
							}
							
							// Increment unit counter
							unitCounter++;
						}
						
						i++;
					}
					
					// Is there a group ?
					if (group.Units.Count > 0)
					{
						// A group with units but no positions, or with positions but no unit
						// inside the period, is discarded.
						if (group.Waypoints.Count > 0)
						{
							m_Groups.Add(group);
						}
					}
					
					// Increment group counter
					groupCounter++;
				}
			}
		}
		
		/// <summary>
		/// Reads "[Unit N]" sections; each unit becomes its own group keyed "Unit N", with the
		/// unit's position as waypoint "0" followed by its numbered waypoints.
		/// </summary>
		protected void parseUnits()
		{
			int groupCounter = 1;
			
			for (int i = 0; i < m_UnitBuffer.GetLength(0); i++)
			{
				// Find '[Unit ' to begin
				if (m_UnitBuffer[i] == "[Unit " + groupCounter.ToString() + "]")
				{
					// Found Group
					Sh3Gen2.Database.Units.CGroup group = new Sh3Gen2.Database.Units.CGroup("Unit "+groupCounter.ToString(), Foundation.Types.CSh3Types.Source.Scr_Layer);
					
					// The section's Name line names the group, and the unit's own field reads then
					// start from that line.
					if (find(m_UnitBuffer, i+1, "Name") == true)
					{
						group.Name = parseString(m_UnitBuffer[i+1]);
						i++;
					}
					
					Sh3Gen2.Database.Units.CUnit unit = new Sh3Gen2.Database.Units.CUnit("Unit "+groupCounter.ToString(), Foundation.Types.CSh3Types.Source.Scr_Layer);
							
					try
					{
						// Read dates before initializing the ship.
						int startDate = 0;
						int endDate = 0;
						
						double longitude = 0;
						double latitude = 0;
						
						bool hasLongitude = false;
						bool hasLatitude = false;
						
						// Get unit
						if (find(m_UnitBuffer, i+1, "Name") == true)
						{
							i++;
						}
						if (find(m_UnitBuffer, i+1, "Class") == true)
						{
							unit.Class = parseString(m_UnitBuffer[i+1]);
							i++;
						}
						if (find(m_UnitBuffer, i+1, "Type") == true)
						{
							unit.Type = (Foundation.Types.CSh3Types.UnitType)parseInteger(m_UnitBuffer[i+1]);
							unit.Category = Foundation.Types.CSh3Types.GetUnitCategory(unit.Type);
							i++;
						}
						if (find(m_UnitBuffer, i+1, "Origin") == true)
						{
							unit.Faction = CCampaign.Period.Factions.Item(parseString(m_UnitBuffer[i+1]));
							i++;
						}
						
						// Initialize available date for SH4 Mission Editor compatibility
						if (find(m_UnitBuffer, i+8, "GameEntryDate") == true)
						{
							// This layout has no Loadout check, so GameEntryDate is sought eight
							// lines after Origin directly.
							startDate = parseInteger(m_UnitBuffer[i+8]);
							i++;
						}
						
						// Initialize expiracy date for SH4 Mission Editor compatibility
						if (find(m_UnitBuffer, i+9, "GameExitDate") == true)
						{
							endDate = parseInteger(m_UnitBuffer[i+9]);
							i += 9;
						}
						
						// Initialize position
						if (find(m_UnitBuffer, i+3, "Long") == true)
						{
							longitude = parseDouble(m_UnitBuffer[i+3]);
							hasLongitude = true;
							i += 3;
						}
						if (find(m_UnitBuffer, i+1, "Lat") == true)
						{
							latitude = parseDouble(m_UnitBuffer[i+1]);
							hasLatitude = true;
							i++;
						}
						
						// Is the date good ?
						if (Patrol.CPatrol.InsidePeriod(startDate, endDate) == true)
						{
							// Important: must have a position in order to be useful in a SH4 Mission File.
							if (hasLongitude == true)
							{
								if (hasLatitude == true)
								{
									Sh3Gen2.Database.Units.CWaypoint waypoint = new Sh3Gen2.Database.Units.CWaypoint("0", new Foundation.Geometry.C2dPoint(longitude, latitude));
									
									group.Waypoints.Add(waypoint);
								}
							}
							
							// Add unit to corresponding the group.
							if (unit.Class != "DLF")
							{
								// Units whose Class is DLF are not added, so their group has no
								// units and is discarded below even if it has waypoints.
								group.Units.Add(unit);
							}
						}
					}
					catch
					{
						Services.CDebug.Print("Campaign_SCR: [Unit " + groupCounter.ToString() + "] could not be read (" + group.Name + ")");
					}
					
					// Parse all waypoints
					int waypointCounter = 1;
					// Waypoint loop for this unit; it ends at the next unit header or the sentinel
					// and uses the same consecutive numbering and offsets as group waypoints.
					while (m_UnitBuffer[i+1] != ("[Unit " + (groupCounter+1).ToString() + "]") & m_UnitBuffer[i+1] != ("[END]"))
					{
						if (m_UnitBuffer[i] == "[Unit " + groupCounter.ToString() + ".Waypoint " + waypointCounter.ToString() + "]")
						{
							// Found waypoint
							double longitude = 0;
							double latitude = 0;
							
							bool hasLongitude = false;
							bool hasLatitude = false;
							
							// Initialize position
							if (find(m_UnitBuffer, i+5, "Long") == true)
							{
								longitude = parseDouble(m_UnitBuffer[i+5]);
								hasLongitude = true;
								i += 5;
							}
							if (find(m_UnitBuffer, i+1, "Lat") == true)
							{
								latitude = parseDouble(m_UnitBuffer[i+1]);
								hasLatitude = true;
								i++;
							}
							
							// Important: must have a position in order to be useful in a SH4 Mission File.
							if (hasLongitude == true)
							{
								if (hasLatitude == true)
								{
									Sh3Gen2.Database.Units.CWaypoint waypoint = new Sh3Gen2.Database.Units.CWaypoint(waypointCounter.ToString(), new Foundation.Geometry.C2dPoint(longitude, latitude));
									
									group.Waypoints.Add(waypoint);
								}
							}
							
							// Increment waypoint counter
							waypointCounter++;
						}
						
						i++;
					}
					
					// Is there a group ?
					if (group.Units.Count > 0)
					{
						if (group.Waypoints.Count > 0)
						{
							m_Units.Add(group);
						}
					}
					
					// Increment group counter
					groupCounter++;
				}
			}
		}
		
		/// <summary>
		/// Reads "[OrdnanceUnit N]" sections like parseUnits, but groups are tagged Lnd_Layer and
		/// keyed "Ordnance N", and the unit gives no position, so a group is kept only if its
		/// section has numbered waypoints.
		/// </summary>
		protected void parseOrdnance()
		{
			int groupCounter = 1;
			
			for (int i = 0; i < m_OrdnanceBuffer.GetLength(0); i++)
			{
				// Find '[OrdnanceUnit ' to begin
				if (m_OrdnanceBuffer[i] == "[OrdnanceUnit " + groupCounter.ToString() + "]")
				{
					// Found Group
					Sh3Gen2.Database.Units.CGroup group = new Sh3Gen2.Database.Units.CGroup("Ordnance "+groupCounter.ToString(), Foundation.Types.CSh3Types.Source.Lnd_Layer);
					
					if (find(m_OrdnanceBuffer, i+1, "Name") == true)
					{
						group.Name = parseString(m_OrdnanceBuffer[i+1]);
						i++;
					}
					
					Sh3Gen2.Database.Units.CUnit unit = new Sh3Gen2.Database.Units.CUnit("Unit "+groupCounter.ToString(), Foundation.Types.CSh3Types.Source.Lnd_Layer);
							
					try
					{
						// Read dates before initializing the ship.
						int startDate = 0;
						int endDate = 0;
						
						// Get unit
						if (find(m_OrdnanceBuffer, i+1, "Name") == true)
						{
							i++;
						}
						if (find(m_OrdnanceBuffer, i+1, "Class") == true)
						{
							unit.Class = parseString(m_OrdnanceBuffer[i+1]);
							i++;
						}
						if (find(m_OrdnanceBuffer, i+1, "Type") == true)
						{
							unit.Type = (Foundation.Types.CSh3Types.UnitType)parseInteger(m_OrdnanceBuffer[i+1]);
							unit.Category = Foundation.Types.CSh3Types.GetUnitCategory(unit.Type);
							i++;
						}
						if (find(m_OrdnanceBuffer, i+1, "Origin") == true)
						{
							unit.Faction = CCampaign.Period.Factions.Item(parseString(m_OrdnanceBuffer[i+1]));
							i++;
						}
						
						// Initialize available date for SH4 Mission Editor compatibility
						if (find(m_OrdnanceBuffer, i+2, "GameEntryDate") == true)
						{
							// Here dates sit two lines apart: GameEntryDate two lines after
							// Origin, the cursor moves onto it, and GameExitDate is two lines
							// further.
							startDate = parseInteger(m_OrdnanceBuffer[i+2]);
							i += 2;
						}
						
						// Initialize expiracy date for SH4 Mission Editor compatibility
						if (find(m_OrdnanceBuffer, i+2, "GameExitDate") == true)
						{
							endDate = parseInteger(m_OrdnanceBuffer[i+2]);
							i++;
						}
						
						// Is the date good ?
						if (Patrol.CPatrol.InsidePeriod(startDate, endDate) == true)
						{
							// Add unit to corresponding the group.
							group.Units.Add(unit);
						}
					}
					catch
					{
						Services.CDebug.Print("Campaign_SCR: [OrdnanceUnit " + groupCounter.ToString() + "] could not be read (" + group.Name + ")");
					}
					
					// Parse all waypoints
					int waypointCounter = 1;
					while (m_OrdnanceBuffer[i+1] != ("[OrdnanceUnit " + (groupCounter+1).ToString() + "]") & m_OrdnanceBuffer[i+1] != ("[END]"))
					{
						if (m_OrdnanceBuffer[i] == "[OrdnanceUnit " + groupCounter.ToString() + ".Waypoint " + waypointCounter.ToString() + "]")
						{
							// Found waypoint
							double longitude = 0;
							double latitude = 0;
							
							bool hasLongitude = false;
							bool hasLatitude = false;
							
							// Initialize position
							if (find(m_OrdnanceBuffer, i+5, "Long") == true)
							{
								longitude = parseDouble(m_OrdnanceBuffer[i+5]);
								hasLongitude = true;
								i += 5;
							}
							if (find(m_OrdnanceBuffer, i+1, "Lat") == true)
							{
								latitude = parseDouble(m_OrdnanceBuffer[i+1]);
								hasLatitude = true;
								i++;
							}
							
							// Important: must have a position in order to be useful in a SH4 Mission File.
							if (hasLongitude == true)
							{
								if (hasLatitude == true)
								{
									Sh3Gen2.Database.Units.CWaypoint waypoint = new Sh3Gen2.Database.Units.CWaypoint(waypointCounter.ToString(), new Foundation.Geometry.C2dPoint(longitude, latitude));
									
									group.Waypoints.Add(waypoint);
								}
							}
							
							// Increment waypoint counter
							waypointCounter++;
						}
						
						i++;
					}
					
					// Is there a group ?
					if (group.Units.Count > 0)
					{
						if (group.Waypoints.Count > 0)
						{
							m_OrdnanceUnits.Add(group);
						}
					}
					
					// Increment group counter
					groupCounter++;
				}
			}
		}
		#endregion
	}
}
