using System;

using Sh3Gen2.Services;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Foundation.Types;

namespace Sh3Gen2.Database.World
{
    /// <summary>
    /// Represents the assets usable by the player
    /// </summary>
    public abstract partial class CWorld
    {
        #region Methods

        #region Initialization

        /// <summary>
        /// Initializes the World
        /// </summary>
        /// <param name="Period">A campaign period</param>
        public static void Initialize(CPeriod Period)
        {
            // Basic initialization
            initialize(Period);

            // Imports all locations & quadrants
            foreach (CTheater theater in Theaters)
            {
                // Locations belonging to this theater
                foreach (CLocation location in theater.Locations)
                    Locations.Add(location);

                // Quadrant belonging to this theater
                foreach (CQuadrant quadrant in theater.Quadrants)
                    Quadrants.Add(quadrant);
            }
        }

        #endregion

        #region Parts management

        /// <summary>
        /// Adds a base to the corresponding location/quadrant
        /// </summary>
        /// <param name="Base">A base that should be placed in a location/quadrant</param>
        /// <returns>true if the base has been added, 
        /// false if there was a problem/no target location found</returns>
        public static bool AddBase(CBase Base)
        {
            // Locations
            foreach (CLocation Location in Locations)
            {
                // Locations are searched before theaters, so a base inside both goes to the first
                // matching location in list order.
                if (Location.ContainsPoint(Base.Position))
                {
                    Location.AddBase(Base);
                    m_BasesReceived++;
                    return true;
                }
            }

            // Quadrants
            foreach (CTheater Theater in Theaters)
            {
                // If no theater contains the position either, the method returns false and the
                // base is not added to any CWorld list.
                if (Theater.ContainsPoint(Base.Position))
                {
                    Theater.AddBase(Base);
                    m_BasesReceived++;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a group to the corresponding location/quadrant
        /// </summary>
        /// <param name="Group">A group that should be placed in a location/quadrant</param>
        /// <returns>true if the group has been added, 
        /// false if there was a problem/no target location found</returns>
        public static bool AddGroup(CGroup Group)
        {
            // These guards run before Group.Position is first read, because that getter needs at
            // least one waypoint.
            if (Group.Units == null) return false;
            if (Group.Units.Count == 0) return false;
            if (Group.Waypoints == null) return false;
            if (Group.Waypoints.Count == 0) return false;

            // Locations
            foreach (CLocation Location in Locations)
            {
                // This first read of Position fixes the group's random waypoint for all later
                // placement.
                if (Location.ContainsPoint(Group.Position))
                {
                    Location.AddGroup(Group);
                    Group.CartographicLocation = Location.Name;
                    m_GroupsReceived++;
                    return true;
                }
            }

            // Quadrants
            foreach (CTheater Theater in Theaters)
            {
                if (Theater.ContainsPoint(Group.Position))
                {
                    Theater.AddGroup(Group);
                    Group.CartographicLocation = Theater.Name;
                    m_GroupsReceived++;

                    // For each quadrant
                    foreach (CQuadrant Quad in Theater.Quadrants)
                    {
                        // The group is added to every quadrant containing its position. The last
                        // match sets CartographicLocation.
                        if (Quad.ContainsPoint(Group.Position))
                        {
                            // Add
                            Quad.Groups.Add(Group);
                            // The quadrant text is replaced below only when the random roll
                            // succeeds and a cartographic name is found.
                            Group.CartographicLocation = CDictionary.Txt_Intel_Quadrant + Quad.Name;

                            // Cartographic name, if any
                            if (CRandom.GetBool(CConfiguration.Coeff_CartographicNameChance))
                            {
                                string location = GetCartographicName(Quad);
                                if (location != null)
                                    Group.CartographicLocation = location;
                            }
                        }
                    }

                    // Returns true even if no quadrant matched. CartographicLocation then keeps
                    // the theater name.
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Once all units and bases have been talied, we must ensure that every location and group
        /// has an affiliation to a faction.
        /// </summary>
        public static void Cleanup()
        {
            // Cleanup all locations
            foreach (CLocation location in World.CWorld.Locations)
            {
                // If faction is still unknown
                if (location.Faction == null && location.NavalBases.Count > 0)
                    location.Faction = location.NavalBases.Item(0).Faction;

                // If faction is still unknown
                if (location.Faction == null && location.AirBases.Count > 0)
                    location.Faction = location.AirBases.Item(0).Faction;

                // Assume faction by groups present
                if (location.Faction == null)
                {
                    // Faction is unknown
                    location.Faction = CCampaign.Period.Factions.Item(CConfiguration.Kwd_UnknownLocation);

                    // Try to find a naval unit
                    if (location.Groups.Count > 0)
                    {
                        // Marks that a group of a category other than merchant, coastal or unknown
                        // has set the faction. Merchant and coastal groups may overwrite the
                        // faction only until then. With groups Merchant A, Merchant B, Warship C,
                        // Merchant D, the faction is C's. With merchants only, it is the last
                        // merchant's.
                        bool assigned = false;

                        foreach (CGroup group in location.Groups)
                        {
                            // The cast reinterprets the GroupType value as a UnitType by its
                            // numeric value.
                            CSh3Types.UnitCategory category = CSh3Types.GetUnitCategory((CSh3Types.UnitType)group.Type);

                            switch (category)
                            {
                                // Default to merchant or coastal only
                                // if there is no other naval faction available
                                case CSh3Types.UnitCategory.Merchant:
                                case CSh3Types.UnitCategory.Coastal:
                                    if (!assigned)
                                        location.Faction = group.Faction;
                                    break;

                                // Any group except
                                // a group of unknown category
                                default:
                                    // Groups of unknown category never change the faction, so a
                                    // location holding only those keeps the unknown-location
                                    // faction.
                                    if (category != CSh3Types.UnitCategory.Unknown &&
                                        !assigned)
                                    {
                                        location.Faction = group.Faction;
                                        assigned = true;
                                    }
                                    break;
                            }
                        }
                    }
                }

                CDebug.Print("Allegiance for Location " + location.Name + " set to \"" +
                    location.Faction.Name + "\".");
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Gets the cartographic name of the specified area, if any
        /// </summary>
        public static string GetCartographicName(CArea Area)
        {
            // Any failed lookup, either a missing language table or a missing area key, returns
            // null. AddGroup checks for that.
            try
            {
                string language;

                // Only German selects the German table. Every other output language uses English.
                if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
                    language = "German";

                else
                    language = "English";

                CNames names = CartographicNames.Item(language);
                CName name = names.Item(Area.Key);
                return name.Name;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a cartographic name in both the English and German language
        /// </summary>
        public static void AddCartographicName(string Key, string CartographicName)
        {
            // Stores the same text under both languages, so lookups succeed whatever the output
            // language.
            AddCartographicName(Key, CartographicName, CSh3Types.Language.English);
            AddCartographicName(Key, CartographicName, CSh3Types.Language.German);
        }

        /// <summary>
        /// Adds a cartographic name in the specified language
        /// </summary>
        public static void AddCartographicName(string Key, string CartographicName, CSh3Types.Language Language)
        {
            string language;

            if (Language == CSh3Types.Language.German)
                language = "German";

            else
                language = "English";

            CNames names;

            // The language table is created on first use.
            try
            {
                names = CartographicNames.Item(language);
            }
            catch
            {
                names = new CNames(language);
                CartographicNames.Add(names);
            }

            names.Add(new CName(Key, CartographicName));
        }

        #endregion

        #endregion
    }
}
