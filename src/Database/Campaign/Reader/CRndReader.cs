/*
 * Builds the random groups from Campaign_RND.mis. The file is loaded as an array of lines and
 * scanned for "[RndGroup N]" headers, numbered from 1 without gaps. For each group, a first loop
 * reads the group name, entry and exit dates and the "RndUnit" subsections. It stops at the
 * group's "Waypoint 1" header or the next group header. A second loop then reads the Long and Lat
 * of each numbered waypoint. A group is kept only if it lies inside CPatrol.InsidePeriod and has
 * at least one unit and one waypoint. Parse catches anything that escapes and logs it.
 */
using System;
using System.IO;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Foundation.Containers;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Services;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.Patrol;

namespace Sh3Gen2.Database.Campaign.Reader
{
    /// <summary>
    /// Parses groups, units and waypoints from Campaign_RND.mis
    /// </summary>
    public class CRndReader : CParser
    {
        #region constructor

        public CRndReader(string Path) : base(Path){}

        #endregion
        #region public methods

        public void Parse()
        {
            try
            {
                // On an exception, the groups already accepted remain in m_RndGroups.
                parseRndGroups();
            }
            catch
            {
                CDebug.Print("Campaign_RND:Abnormal termination.");
            }
        }

        #endregion
        #region protected methods

        /// <summary>
        /// Parse all groups
        /// </summary>
        protected void parseRndGroups()
        {
            // Loads the file into m_BufferFile.Buffer as an array of lines, which is scanned
            // below.
            m_BufferFile.Read(1000000);
            string[] b = m_BufferFile.Buffer;

            // Only "[RndGroup b_index]" is looked for, so numbering must be consecutive; a skipped
            // number hides every later group.
            int b_index = 1;
            for (int l = 0; l < b.GetLength(0); l++)
            {
                if (b[l] == "[RndGroup " + b_index.ToString() + "]")
                {
                    CGroup group = new CGroup("RndGroup " + b_index.ToString(), CSh3Types.Source.Rnd_Layer);

                    int group_entry = 0;
                    int group_exit = 0;

                    int unit_index = 1;
                    // The stop test looks one line ahead, so l ends on the line just before the
                    // waypoint or next-group header.
                    for (; l + 2 < b.GetLength(0) && b[l + 1] != "[RndGroup " + b_index.ToString() + ".Waypoint 1]" && b[l + 1] != "[RndGroup " + (b_index + 1).ToString() + "]"; l++)
                    {
                        //
                        // group infos
                        //
                        if (find(b, l + 1, "GroupName"))
                        {
                            group.Name = parseString(b[l + 1]);
                            l++;
                        }

                        // If the dates are absent, both stay 0 and are passed as 0 to
                        // CPatrol.InsidePeriod.
                        if (find(b, l + 1, "GameEntryDate"))
                        {
                            group_entry = parseInteger(b[l + 1]);
                            l++;
                        }

                        if (find(b, l + 1, "GameExitDate"))
                        {
                            group_exit = parseInteger(b[l + 1]);
                            l++;
                        }
                        
                        //
                        // unit infos
                        //
                        if (b[l] == "[RndGroup " + b_index.ToString() + ".RndUnit " + unit_index.ToString() + "]")
                        {
                            CUnit unit = new CUnit("Unit " + unit_index.ToString(), CSh3Types.Source.Rnd_Layer);
                            
                            try
                            {
                                // Class and Type may come in either order. One of the two branches
                                // reads the pair, and after it l sits on the second key, so the
                                // other branch's first test normally fails.
                                if (find(b, l + 1, "Class"))
                                {
                                    unit.Class = parseString(b[l + 1]);
                                    l++;

                                    if (find(b, l + 1, "Type"))
                                    {
                                        unit.Type = (CSh3Types.UnitType)parseInteger(b[l + 1]);
                                        unit.Category = CSh3Types.GetUnitCategory(unit.Type);
                                        l++;
                                    }
                                }
                                if (find(b, l + 1, "Type"))
                                {
                                    unit.Type = (CSh3Types.UnitType)parseInteger(b[l + 1]);
                                    unit.Category = CSh3Types.GetUnitCategory(unit.Type);
                                    l++;

                                    if (find(b, l+1, "Class"))
                                    {
                                        unit.Class = parseString(b[l+1]);
                                        l++;
                                    }
                                }
                                // Origin is optional; when it is absent, the unit's faction is
                                // left as the constructor set it.
                                if (find(b, l+1, "Origin"))
                                {
                                    unit.Faction = CCampaign.Period.Factions.Item(parseString(b[l+1]));
                                    l++;
                                }

                                // A unit is added only if reading it raised no exception.
                                // unit_index still advances, so later units keep their numbers.
                                group.Units.Add(unit);
                            }
                            catch
                            {
                                CDebug.Print("Campaign_RND: [Group " + b_index.ToString() + ".Unit " + unit_index.ToString() + "] could not be read (" + group.Name + ")");
                            }

                            unit_index++;   // next unit
                        }
                    }

                    // waypoints
                    int waypoint_index = 1;
                    // Waypoint sections are read until the next group header or near the end of
                    // the buffer.
                    while (l + 2 < b.GetLength(0) && b[l + 1] != "[RndGroup " + (b_index + 1).ToString() + "]")
                    {
                        if (b[l] == "[RndGroup " + b_index.ToString() + ".Waypoint " + waypoint_index.ToString() + "]")
                        {
                            double waypoint_long = 0;
                            double waypoint_lat = 0;
                            bool isLong = false;
                            bool isLat = false;

                            if (find(b, l + 5, "Long"))
                            {
                                waypoint_long = parseDouble(b[l + 5]);
                                isLong = true;
                                l += 5;
                            }
                            if (find(b, l + 1, "Lat"))
                            {
                                waypoint_lat = parseDouble(b[l + 1]);
                                isLat = true;
                                l++;
                            }

                            // A waypoint is added only when both coordinates were found.
                            if (isLong)
                                if (isLat)
                                {
                                    // The waypoint key is its index as text, such as "3".
                                    group.Waypoints.Add(new Sh3Gen2.Database.Units.CWaypoint(
										waypoint_index.ToString(),
                                        new C2dPoint(
                                            waypoint_long,
                                            waypoint_lat)));

                                }

                            // The index only advances on a matched header, so waypoints also need
                            // consecutive numbers.
                            waypoint_index++;   // next waypoint
                        }

                        l++;
                    }
                    
                    // The group must lie inside the period and have at least one unit and one
                    // waypoint; otherwise it is dropped without logging.
                    if (CPatrol.InsidePeriod(group_entry, group_exit) &&
                      group.Units.Count > 0 &&
                      group.Waypoints.Count > 0)
                    m_RndGroups.Add(group);
                    
                    b_index++;
                }
            }
        }

        #endregion
        #region public properties

        public CGroups RndGroups
        {
            get
            {
                return m_RndGroups;
            }
        }

        #endregion
        #region protected properties

        /// <summary>
        /// Initialized here, so RndGroups is empty rather than null if parsing fails.
        /// </summary>
        protected CGroups m_RndGroups = new CGroups();

        #endregion

    }
}
