/*
 * Loads the three campaign layer files and registers what they contain with CWorld. Run parses in
 * a fixed order: LND for naval and air bases, SCR for groups, units and ordnance, then RND for
 * random groups. The results go into protected fields that the prime overloads read next. Priming
 * hands each base or group to CWorld, and only groups CWorld accepts get a faction link and a
 * derived group type and category. After priming, Run calls CWorld.Cleanup and CWorld.Debug. The
 * parse methods must run before priming, because prime skips any collection that is still null.
 */
using System;
using Sh3Gen2.Services;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Campaign.Reader;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.World;

namespace Sh3Gen2.Database.Campaign.Interpreter
{
    /// <summary>
    /// Interpreter for C-Layer Bases, R-Layer Groups, S-Layer Groups/Units/Ordnance
    /// </summary>
    public class CInterpreter
    {
        #region constructor

        public CInterpreter()
        {
        }

        #endregion
        #region public methods

        /// <summary>
        /// Bases are registered with CWorld before any group. The six prime calls read the fields
        /// set by the three parse methods above.
        /// </summary>
        public void Run()
        {
            // parsing
            CDebug.Print("");
            CDebug.Print("[PARSER]");
            parseLndLayer();
            parseScrLayer();
            parseRndLayer();

            // interpreting
            CDebug.Print("");
            CDebug.Print("[INTERPETER]");
            prime(m_NavalBases);
            prime(m_AirBases);
            prime(m_RndGroups);
            prime(m_Groups);
            prime(m_Units);
            prime(m_Ordnance);

            // locations
            CDebug.Print("");
            CDebug.Print("[LOCATIONS]");
            // Runs only after every base and group has been offered to CWorld.
            CWorld.Cleanup();

            // spatial test
            CDebug.Print("");
            CDebug.Print("[SPATIAL TEST]");
            CWorld.Debug();
        }

        #endregion
        #region protected

        //
        // parsers
        //

        protected void parseScrLayer()
        {
            // The path is built from CConfiguration.Sh3Path with backslash separators and a fixed
            // campaign subfolder.
            CScrReader parser = new CScrReader(CConfiguration.Sh3Path + "\\data\\Campaigns\\Campaign\\Campaign_SCR.mis");
            parser.Parse();

            // Units and ordnance are also held as CGroups, so prime(CGroups) treats them exactly
            // like groups.
            m_Groups = parser.Groups;
            m_Units = parser.Units;
            m_Ordnance = parser.Ordnance;
        }
        protected void parseRndLayer()
        {
            CRndReader parser = new CRndReader(CConfiguration.Sh3Path + "\\data\\Campaigns\\Campaign\\Campaign_RND.mis");
            parser.Parse();

            m_RndGroups = parser.RndGroups;
        }
        protected void parseLndLayer()
        {
            CLndReader parser = new CLndReader(CConfiguration.Sh3Path + "\\data\\Campaigns\\Campaign\\Campaign_LND.mis");
            parser.Parse();

            m_NavalBases = parser.NavalBases;
            m_AirBases = parser.AirBases;
        }


        //
        // spatial fix
        //

        protected void prime(CBases Bases)
        {
            // A null collection, such as one never parsed, is skipped silently.
            if (Bases == null) return;

            foreach (CBase b in Bases)
            {
                // A rejected base is logged and dropped; processing continues with the next one.
                if (!CWorld.AddBase(b))
                {
                    CDebug.Print("Spatially off limits: [" + b.Key + "] (" + b.Name + ")");
                }
            }
        }
        protected void prime(CGroups Groups)
        {
            if (Groups == null) return;
            foreach (CGroup g in Groups)
            {
                // Only groups that CWorld accepts get a faction link and a derived type; rejected
                // ones are only logged.
                if (CWorld.AddGroup(g))
                {
                    // The first unit's faction owns the whole group, so a group's faction is
                    // decided by Units.Item(0) alone.
                    g.Units.Item(0).Faction.AddGroup(g);
                    #region params
                    //
                    // set parameters
                    //
                    if (g.Units.Count == 1)
                    {
                        g.Type = (CSh3Types.GroupType)g.Units.Item(0).Type;
                        g.Category = CSh3Types.GetGroupCategory(g.Type);
                    }
                    else
                    {
                        // For groups of two or more units, SmallConvoy is the default and the
                        // checks below may override it. All checks look only at the first unit.
                        g.Type = CSh3Types.GroupType.SmallConvoy;
                        g.Category = CSh3Types.GroupCategory.Convoy;
                        
                        // override
                        CUnit u = g.Units.Item(0);
                        // For these categories the unit's type and category are cast directly to
                        // their group counterparts. A two-unit patrol therefore keeps the patrol
                        // type instead of SmallConvoy.
                        if (u.Category == CSh3Types.UnitCategory.Patrol ||
                          u.Category == CSh3Types.UnitCategory.Coastal ||
                          u.Category == CSh3Types.UnitCategory.Minefield ||
                          u.Category == CSh3Types.UnitCategory.Subnet ||
                          u.Category == CSh3Types.UnitCategory.Iceberg)
                        {
                            g.Type = (CSh3Types.GroupType)u.Type;
                            g.Category = (CSh3Types.GroupCategory)u.Category;
                        }
                        if (u.Category == CSh3Types.UnitCategory.Warship)
                        {
                            g.Type = CSh3Types.GroupType.Taskgroup;
                            g.Category = CSh3Types.GroupCategory.Taskgroup;
                        }
                        if (u.Category == CSh3Types.UnitCategory.Escort)
                        {
                            g.Type = CSh3Types.GroupType.HunterKiller;
                            g.Category = CSh3Types.GroupCategory.HunterKiller;
                        }
                        // Four or more merchant or valuable units give a LargeConvoy. With exactly
                        // three merchants the group stays SmallConvoy.
                        if ((u.Category == CSh3Types.UnitCategory.Merchant ||
                          u.Category == CSh3Types.UnitCategory.Valuable) &&
                          g.Units.Count > 3)
                        {
                            g.Type = CSh3Types.GroupType.LargeConvoy;
                            g.Category = CSh3Types.GroupCategory.Convoy;
                        }
                    }
                    #endregion
                }
                else
                {
                    CDebug.Print("Spatially off limits: [" + g.Key + "] (" + g.Name + ")");
                }
            }
        }

        #endregion
        #region protected properties

        /// <summary>
        /// Filled by the parse methods and read by the prime overloads; each is null until its
        /// parse method has run.
        /// </summary>
        protected CGroups m_RndGroups;
        protected CGroups m_Groups;
        protected CGroups m_Units;
        protected CGroups m_Ordnance;
        protected CBases m_NavalBases;
        protected CBases m_AirBases;

        #endregion
    }
}
