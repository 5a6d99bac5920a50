/*
 * Turns unit groups, sides and game enums into display names, and builds the German or English
 * headings and order sentences for a patrol briefing. Everything is static. Initialize reads
 * CConfiguration.OutputLanguage, overwrites the Txt_ and Adj_ fields with that language's wording,
 * and loads the name tables and side prefixes and postfixes from Map.names and Log.names in the
 * matching dictionary folder. The lookup and naming methods then read those shared tables, while
 * each Set_ order builder checks OutputLanguage again on every call. GetRealName dispatches by
 * group category to the class, convoy, submarine, generic and abstract name builders, several of
 * which also write the bare name into Group.RealName, so Initialize has to run before any name is
 * requested.
 */
#region usings
using System;
using System.Collections.Generic;
using System.Text;
using Sh3Gen2.Database;
using Sh3Gen2.Services;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Dictionary.Files;
using Sh3Gen2.Database.Patrol;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.World;
#endregion

namespace Sh3Gen2.Database.Dictionary
{
	/// <summary>
	/// Abstract dictionary base class. Provides the dictionary interface with a prefix
	/// for search keywords and several method to access dictionary elements.
	/// </summary>
	public abstract class CDictionary
	{
		#region fields
		/// <summary>
		/// Names of the unit group types.
		/// </summary>
		protected static CNames m_GroupTypeNames = new CNames("GroupTypeNames");
		/// <summary>
		/// Abbreviations of the unit group types.
		/// </summary>
		protected static CNames m_GroupTypeAbbreviations = new CNames("GroupTypeAbbreviations");
		/// <summary>
		/// Names of the unit group categories.
		/// </summary>
		protected static CNames m_GroupCategoryNames = new CNames("GroupCategoryNames");
		/// <summary>
		/// Names of the theater encounters.
		/// </summary>
		protected static CNames m_TheaterEncounters = new CNames("TheaterEncounters");
		/// <summary>
		/// Names of the location encounters.
		/// </summary>
		protected static CNames m_LocationEncounters = new CNames("LocationEncounters");

		/// <summary>
		/// The side prefixes have no initializer and stay null until Initialize copies them from
		/// the Prefixes table of Map.names. GetPrefix returns these fields directly, so before
		/// initialization it hands out null.
		/// </summary>
		public static string Kwd_AxisPrefix;
		public static string Kwd_NeutralPrefix;
		public static string Kwd_AlliesPrefix;
		public static string Kwd_EnvironmentalPrefix;

		/// <summary>
		/// The postfixes are filled in the same step from the Postfixes table. GetPostfix is their
		/// only reader in this class.
		/// </summary>
		public static string Kwd_AxisPostfix;
		public static string Kwd_NeutralPostfix;
		public static string Kwd_AlliesPostfix;
		public static string Kwd_EnvironmentalPostfix;

		/// <summary>
		/// Formatting tokens for callers that compose the briefing text. The '|' of Kwd_Newline is
		/// the same character embedded in the Txt_ strings below wherever a line break belongs,
		/// e.g. "Marine Intelligence has information|about ...".
		/// </summary>
		public static string Kwd_Tab = "  ";
		public static string Kwd_Newline = "|";
		public static string Kwd_Colon = ":";
		/// <summary>
		/// Both initializers set Adj_Several and Adj_Many to empty strings, so when GetAdjective
		/// picks Adj_Many no extra word appears in the text.
		/// </summary>
		public static string Adj_Standard;
		public static string Adj_Several;
		public static string Adj_Many;

		/// <summary>
		/// These German texts are only defaults. Both initializers overwrite every Txt_ field, and
		/// the replacements drop the trailing "||" that several defaults carry, e.g. the patrol and
		/// intel headlines.
		/// </summary>
		public static string Txt_Patrol_Headline = "---Patrouille---||";
		public static string Txt_Patrol_Area = "Einsatzgebiet:";
		public static string Txt_StandingOrders_Headline = "---Festehende Einsatzbefehle für alle Boote---";
		public static string Txt_Intel_Headline = "---Geheimdienstbericht---||";
		public static string Txt_Intel_LocationsHeader = "Dem Marineaufklärungsdienst liegen Informationen|über folgende feindliche Stützpunkte vor:|";
		public static string Txt_Intel_GroupsHeader = "Dem Marineaufklärungsdienst liegen Informationen|über folgende feindliche Einheiten vor:|";
		public static string Txt_Intel_SuspectedIn = "Vermutet in ";
		public static string Txt_Intel_Quadrant = "Quadrant ";
		public static string Txt_Situation_Headline = "---Allgemeiner Lagebericht---||";
		public static string Txt_Situation_TheatersHeader = "Für die nächsten zwei Monate werden verstärkte Schiffs-|konzentrationen in folgenden Einsatzgebieten erwartet:||";
		public static string Txt_MerchantTraffic_Header = "In folgenden Einsatzgebieten ist insbesondere mit verstärktem|Einzelfahrerverkehr zu rechnen:|";
		public static string Txt_MerchantTraffic_SingleShipping = "Single Shipping";
		public static string Txt_PatrolLog_Headline = "---Patrouillenverlauf---";
		#endregion

		#region initialization
		/// <summary>
		/// Initialize dictionary with global .names files.
		/// </summary>
		protected static void initializeGerman()
		{
			// All text fields are assigned before any .names file is opened, so the wording is
			// already switched even if reading a file throws afterwards.
			Adj_Several = "";
			Adj_Many = "";
			Txt_Patrol_Headline = "---Patrouille---";
			Txt_Patrol_Area = "Primäres Einsatzgebiet: ";
			Txt_StandingOrders_Headline = "---Festehende Einsatzbefehle für alle Boote---";
			Txt_Intel_Headline = "---Geheimdienstbericht---";
			Txt_Intel_LocationsHeader = "Dem Marineaufklärungsdienst liegen Informationen|über folgende feindliche Stützpunkte vor:";
			Txt_Intel_GroupsHeader = "Dem Marineaufklärungsdienst liegen Informationen|über folgende feindliche Einheiten vor:";
			Txt_Intel_SuspectedIn = "Vermutet in ";
			Txt_Intel_Quadrant = "Quadrant ";
			Txt_Situation_Headline = "---Allgemeiner Lagebericht---";
			Txt_Situation_TheatersHeader = "Für die nächsten zwei Monate werden verstärkte Schiffs-|konzentrationen in folgenden Einsatzgebieten erwartet:";
			Txt_MerchantTraffic_Header = "Eine Konzentration gegnerischer Handelsschiffe wird|in den folgenden Einsatzgebieten erwartet:";
			Txt_MerchantTraffic_SingleShipping = "Einzelfahrer";
			Txt_PatrolLog_Headline = "---Patrouillenverlauf---";

			// Both tables come from the German dictionary folder. Map.names supplies the type
			// abbreviations, the category names and the side affixes. Log.names supplies the type
			// names and both encounter tables.
			CNamesCollectionFile mapFile = new CNamesCollectionFile("Map.names", Folder_German + "\\Map.names", true);
			CNamesCollectionFile logFile = new CNamesCollectionFile("Map.names", Folder_German + "\\Log.names", true);

			CNamesCollection mapNames = mapFile.Property_NamesCollection;
			CNamesCollection logNames = logFile.Property_NamesCollection;

			// These assignments replace the placeholder CNames objects built by the field
			// initializers, so every later lookup by GroupTypeName, GroupTypeAbbreviation and the
			// other lookup methods reads the loaded tables.
			m_GroupTypeAbbreviations = mapNames.Item("GroupTypeAbbreviations");
			m_GroupCategoryNames = mapNames.Item("GroupCategoryNames");
            m_GroupTypeNames = logNames.Item("GroupTypeNames");
            m_TheaterEncounters = logNames.Item("TheaterEncounters");
            m_LocationEncounters = logNames.Item("LocationEncounters");

			// The affix tables hold one entry per side, keyed as AxisPrefix, NeutralPrefix and so
			// on. Only the Name of each entry is kept in the static Kwd_ fields.
			CNames postfixes = mapNames.Item("Postfixes");
			CNames prefixes = mapNames.Item("Prefixes");

			Kwd_AxisPrefix = prefixes.Item("AxisPrefix").Name;
			Kwd_NeutralPrefix = prefixes.Item("NeutralPrefix").Name;
			Kwd_AlliesPrefix = prefixes.Item("AlliesPrefix").Name;
			Kwd_EnvironmentalPrefix = prefixes.Item("EnvironmentalPrefix").Name;

			Kwd_AxisPostfix = postfixes.Item("AxisPostfix").Name;
			Kwd_NeutralPostfix = postfixes.Item("NeutralPostfix").Name;
			Kwd_AlliesPostfix = postfixes.Item("AlliesPostfix").Name;
			Kwd_EnvironmentalPostfix = postfixes.Item("EnvironmentalPostfix").Name;
		}
        /// <summary>
        /// Initialize dictionary with global .names files.
        /// </summary>
        protected static void initializeEnglish()
        {
			// English counterpart of initializeGerman. It assigns the same fields and reads the
			// same table keys; only the wording and the source folder differ, so a new text field
			// or table has to be added to both methods.
			Adj_Several = "";
			Adj_Many = "";
			Txt_Patrol_Headline = "---Mission---";
			Txt_Patrol_Area = "Primary Patrol Area: ";
			Txt_StandingOrders_Headline = "---Standing Operational Orders for all U-Boats---";
			Txt_Intel_Headline = "---Intelligence Report---";
			Txt_Intel_LocationsHeader = "Marine Intelligence has information|about the following enemy bases:";
			Txt_Intel_GroupsHeader = "Marine Intelligence has information|about the following enemy units:";
			Txt_Intel_SuspectedIn = "Suspected in ";
			Txt_Intel_Quadrant = "Quadrant ";
			Txt_Situation_Headline = "---General Situation---";
			Txt_Situation_TheatersHeader = "During the next two months, intensified ship concentration|is expected in the following areas:";
			Txt_MerchantTraffic_Header = "Concentration of enemy merchant traffic is expected in|the following areas:";
			Txt_MerchantTraffic_SingleShipping = "Single Shipping";
			Txt_PatrolLog_Headline = "---Patrol Log---";

            // Map.names and Log.names are read from Folder_English, so the English folder needs
            // the same file layout and keys as the German one.
            CNamesCollectionFile mapFile = new CNamesCollectionFile("Map.names", Folder_English + "\\Map.names", true);
			CNamesCollectionFile logFile = new CNamesCollectionFile("Map.names", Folder_English + "\\Log.names", true);

			CNamesCollection mapNames = mapFile.Property_NamesCollection;
            CNamesCollection logNames = logFile.Property_NamesCollection;

			m_GroupTypeAbbreviations = mapNames.Item("GroupTypeAbbreviations");
            m_GroupCategoryNames = mapNames.Item("GroupCategoryNames");
            m_GroupTypeNames = logNames.Item("GroupTypeNames");
            m_TheaterEncounters = logNames.Item("TheaterEncounters");
            m_LocationEncounters = logNames.Item("LocationEncounters");

			CNames postfixes = mapNames.Item("Postfixes");
			CNames prefixes = mapNames.Item("Prefixes");

			// Same mapping as in the German branch. A side key that the prefix or postfix table
			// does not hold affects only the entry's lookup here; GetPrefix and GetPostfix still
			// return whatever value these fields end up with.
			Kwd_AxisPrefix = prefixes.Item("AxisPrefix").Name;
			Kwd_NeutralPrefix = prefixes.Item("NeutralPrefix").Name;
			Kwd_AlliesPrefix = prefixes.Item("AlliesPrefix").Name;
			Kwd_EnvironmentalPrefix = prefixes.Item("EnvironmentalPrefix").Name;

			Kwd_AxisPostfix = postfixes.Item("AxisPostfix").Name;
			Kwd_NeutralPostfix = postfixes.Item("NeutralPostfix").Name;
			Kwd_AlliesPostfix = postfixes.Item("AlliesPostfix").Name;
			Kwd_EnvironmentalPostfix = postfixes.Item("EnvironmentalPostfix").Name;
		}
        /// <summary>
        /// Initialize dictionary with global .names files.
        /// </summary>
        public static void Initialize()
        {
			// Any language value other than German selects English, so an unrecognised setting
			// falls back to English text and tables. Calling Initialize again after the setting
			// changes reloads all fields and tables.
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
				initializeGerman();
			else
				initializeEnglish();
        }
		#endregion

		#region query
		#region static methods
		/// <summary>
		/// Get the type name of a unit group type.
		/// </summary>
		/// <param name="GroupType">Specifies the group type.</param>
		/// <returns>Name of the group type.</returns>
		public static string GroupTypeName(CSh3Types.GroupType GroupType)
		{
			// The key is the enum member name from ToString, so the GroupTypeNames table must use
			// the exact member names. Any exception raised by the lookup or by reading Name is
			// swallowed and reported as "?".
			try
			{
				return m_GroupTypeNames.Item(GroupType.ToString()).Name;
			}
			catch
			{
				return "?";
			}
		}
		/// <summary>
		/// Get the abbreviation of a unit group type.
		/// </summary>
		/// <param name="GroupType">Specifies the group type.</param>
		/// <returns>Abbreviation of the group type.</returns>
		public static string GroupTypeAbbreviation(CSh3Types.GroupType GroupType)
		{
			// Same lookup pattern as GroupTypeName, but a failure yields an empty string.
			// GetRealName and GetGenericName then prepend nothing when an abbreviation is missing.
			try
			{
				return m_GroupTypeAbbreviations.Item(GroupType.ToString()).Name;
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Get the name of a group category.
		/// </summary>
		/// <param name="GroupCategory">Specifies the group category.</param>
		/// <returns>Name of the specified unit category.</returns>
		public static string GroupCategoryName(CSh3Types.GroupCategory GroupCategory)
		{
			// Keyed by the GroupCategory member name. A failure returns an empty string rather
			// than "?", so a missing category shows as blank text.
			try
			{
				return m_GroupCategoryNames.Item(GroupCategory.ToString()).Name;
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Get a named theater encounter.
		/// </summary>
		/// <param name="TheaterEncounter">Specifies the theater encounter.</param>
		/// <returns>Name of the encounter.</returns>
		public static string TheaterEncounters(CSh3Types.TheaterEncounter TheaterEncounter)
		{
			// Keyed by the TheaterEncounter member name. Any lookup failure yields "".
			try
			{
				return m_TheaterEncounters.Item(TheaterEncounter.ToString()).Name;
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Get a named location encounter.
		/// </summary>
		/// <param name="LocationEncounter">Specifies the location encounter.</param>
		/// <returns>Name of the encounter.</returns>
		public static string LocationEncounters(CSh3Types.LocationEncounter LocationEncounter)
		{
			// Keyed by the LocationEncounter member name. Any lookup failure yields "", the same
			// fallback as the theater encounters.
			try
			{
				return m_LocationEncounters.Item(LocationEncounter.ToString()).Name;
			}
			catch
			{
				return "";
			}
		}
        /// <summary>
        /// Get the name folder for the english language dictionary.
        /// </summary>
        public static string Folder_English
        {
            get
            {
				// The path is rebuilt from CConfiguration on every access and joined with a
				// backslash. A changed Sh3GenDictionaryFolder is therefore picked up by the next
				// Initialize.
				return CConfiguration.Sh3GenDictionaryFolder + "\\" + "English";
            }
        }
        /// <summary>
        /// Get the name folder for the german language dictionary.
        /// </summary>
        public static string Folder_German
        {
            get
            {
                // Same construction as Folder_English, with the German subfolder. initializeGerman
                // is the reader of this property.
                return CConfiguration.Sh3GenDictionaryFolder + "\\" + "German";
            }
        }
		#endregion
		#region abstract names
		/// <summary>
		/// Get the abstract name of a unit group, e.g. 'German Axis Submarine'.
		/// </summary>
		/// <param name="Group">Source group.</param>
		/// <returns>Custom group name.</returns>
		public static string GetAbstractName(CGroup Group)
		{
			// Joins the side prefix, a space and the group type name; e.g. prefix "P" and type
			// name "T" give "P T". An unknown side key gives "?" as prefix, and a failed type
			// lookup also gives "?". Before Initialize the prefix is null, which string
			// concatenation treats as empty, so the result starts with a space.
			string name;
			name = GetPrefix(Group.Faction.Side);
			name = name + " " + GroupTypeName(Group.Type);

			return name;
		}
		#endregion
		#region realworld names
		/// <summary>
		/// Get the realistic name of a unit group, e.g. 'Schlachtschiff TIRPITZ'.
		/// </summary>
		/// <param name="Group">Source group.</param>
		/// <returns>Realistic group name.</returns>
		public static string GetRealName(CGroup Group)
		{
			string name;
			name = "";

			// The four ship categories are named after the class of the group's first unit.
			// Item(0) means the group must contain at least one unit for this branch.
			if (
				((Group.Category == CSh3Types.GroupCategory.Warship)
				|| (Group.Category == CSh3Types.GroupCategory.Merchant))
				|| ((Group.Category == CSh3Types.GroupCategory.Valuable)
				|| (Group.Category == CSh3Types.GroupCategory.Escort))
				)
			{
				CUnit unit = Group.Units.Item(0);
				// A unit without a class, or a class the faction has no real name for, falls back
				// to GetGenericName. When a name is found, only the bare name goes into
				// Group.RealName, and the returned text gets the type abbreviation prepended with
				// no separator, so any spacing must come from the abbreviation entry itself.
				if (unit.Class != "")
				{
					name = Group.Faction.GetRealName(unit.Class);
					if (name == "")
						name = GetGenericName(Group);
					else
					{
						Group.RealName = name;
						name = GroupTypeAbbreviation(Group.Type) + name;
					}
				}
				else
					name = GetGenericName(Group);
			}
			// Convoy names get the abbreviation joined with a space, unlike the class names above.
			// The category tests are separate ifs, but they compare one value against different
			// members, so at most one block runs.
			if (Group.Category == CSh3Types.GroupCategory.Convoy)
			{
				name = GetConvoyName(Group);

				if (name == "")
					name = GetGenericName(Group);
				else
				{
					Group.RealName = name;
					name = GroupTypeAbbreviation(Group.Type) + " " + name;
				}
			}
			// Submarine names ignore faction and class and are random on each call. Any category
			// not handled above leaves name empty, so the method returns "" for it.
			if (Group.Category == CSh3Types.GroupCategory.Submarine)
				name = GetSubmarineName(Group);

			return name;
		}
        /// <summary>
        /// Get the generic name of a unit group, e.g. 'British Medium Merchant'.
        /// </summary>
        /// <param name="Group">Source group.</param>
        /// <returns>Custom group name.</returns>
		public static string GetGenericName(CGroup Group)
		{
			string name;
            name = "";

			// Only merchants and valuables get a faction generic name, looked up with
			// CConfiguration.Kwd_GenericMerchants. Every other category, and a merchant whose
			// faction returns "", falls back to GetAbstractName, which leaves Group.RealName
			// untouched.
			if ((Group.Category == CSh3Types.GroupCategory.Merchant) || (Group.Category == CSh3Types.GroupCategory.Valuable))
			{
				name = Group.Faction.GetGenericName(CConfiguration.Kwd_GenericMerchants);
                if (name != "")
                {
                    Group.RealName = name;
                    return GroupTypeAbbreviation(Group.Type) + name;
                }
                else
                    return GetAbstractName(Group);
			}
			else return GetAbstractName(Group);
		}
        /// <summary>
        /// Get the convoy name of a unit group, e.g. 'OP-17'.
        /// </summary>
        /// <param name="Group">Source group.</param>
        /// <returns>Custom group name.</returns>
        public static string GetConvoyName(CGroup Group)
        {
            // Starts from a new CNames so names is defined even when the area matches none of the
            // type checks below.
            CNames names = new CNames();
            try
            {
                // The area is matched by the full name of its runtime type, so only exact CTheater
                // or CLocation instances qualify, and a derived type matches none of these
                // branches. The faction key selects that area's convoy name list.
                if (Group.Area.GetType().ToString() == "Sh3Gen2.Database.World.CTheater")
                {
                    CTheater theater = (CTheater)Group.Area;
                    names = theater.Convoys.Item(Group.Faction.Key);
                }

                if (Group.Area.GetType().ToString() == "Sh3Gen2.Database.World.CLocation")
                {
                    CLocation location = (CLocation)Group.Area;
                    names = location.Convoys.Item(Group.Faction.Key);
                }

                // Quadrant areas get a fresh CNames instead of a convoy list.
                if (Group.Area.GetType().ToString() == "Sh3Gen2.Database.World.CQuadrant")
                {
                    names = new CNames();
                }
            }
            catch
            {
                // Any failure while reading the area's convoy lists, such as a null Area, yields
                // "". GetRealName then falls back to GetGenericName.
                return "";
            }

            if (names.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // A random entry is picked by index, then a number one above
                // CRandom.GetInteger(98) is appended. Values below 10 are padded to two digits;
                // e.g. entry "N" with 7 gives "N07", and with 42 gives "N42".
                sb.Append(names.Item(CRandom.GetInteger(names.Count)).Name);
                int nr = CRandom.GetInteger(98) + 1;
                if (nr < 10)
                    sb.Append("0" + nr.ToString());
                else
                    sb.Append(nr.ToString());

                return sb.ToString();
            }
            else
                return "";
        }
		/// <summary>
		/// Get the submarine name of a unit group, e.g. 'U-47'.
		/// </summary>
		/// <param name="Group">Source group.</param>
		/// <returns>Custom group name.</returns>
		public static string GetSubmarineName(CGroup Group)
		{
			// The upper bound grows with the campaign year in CPatrol.Year. For example, in 1942
			// iMax is 499, so the number is one more than CRandom.GetInteger(499). Years before
			// 1939 use 49, and years after 1945 use 2999.
			int iMax = 0;
			if (CPatrol.Year < 1939)
				iMax = 49;
			if (CPatrol.Year == 1939)
				iMax = 99;
			if (CPatrol.Year == 1940)
				iMax = 150;
			if (CPatrol.Year == 1941)
				iMax = 299;
			if (CPatrol.Year == 1942)
				iMax = 499;
			if (CPatrol.Year == 1943)
				iMax = 799;
			if (CPatrol.Year == 1944)
				iMax = 1299;
			if (CPatrol.Year == 1945)
				iMax = 1999;
			if (CPatrol.Year > 1945)
				iMax = 2999;

			return "U-" + (CRandom.GetInteger(iMax) + 1).ToString();
		}
		#endregion
		#region affixes
		/// <summary>
		/// Get the prefix of a side key.
		/// </summary>
		/// <param name="Side">Object of type CSide.</param>
		/// <returns>Prefix string.</returns>
		public static string GetPrefix(CSide Side)
		{
			// Keys are compared exactly and case-sensitively. "Nature" maps to the environmental
			// prefix, any other key returns "?", and a null Side throws.
			if (Side.Key == "Allies")
				return Kwd_AlliesPrefix;
			if (Side.Key == "Neutral")
				return Kwd_NeutralPrefix;
			if (Side.Key == "Axis")
				return Kwd_AxisPrefix;
			if (Side.Key == "Nature")
				return Kwd_EnvironmentalPrefix;

			return "?";
		}
		/// <summary>
		/// Get the postfix of a side key.
		/// </summary>
		/// <param name="Side">Object of type CSide.</param>
		/// <returns>Postfix string.</returns>
		public static string GetPostfix(CSide Side)
		{
			// Uses the same key mapping as GetPrefix but returns the postfix fields. An unknown
			// key again yields "?".
			if (Side.Key == "Allies")
				return Kwd_AlliesPostfix;
			if (Side.Key == "Neutral")
				return Kwd_NeutralPostfix;
			if (Side.Key == "Axis")
				return Kwd_AxisPostfix;
			if (Side.Key == "Nature")
				return Kwd_EnvironmentalPostfix;

			return "?";
		}
        /// <summary>
        /// Get a substring starting at index 0 with the specified length.
        /// </summary>
        /// <param name="Text">Source string.</param>
        /// <param name="Length">Length of the substring to return.</param>
        /// <returns>Substring.</returns>
        public static string Trim(string Text, int Length)
        {
            // Cuts Text to at most Length characters: ("Hamburg", 3) gives "Ham", and ("Kiel", 10)
            // returns "Kiel" unchanged. A negative Length makes Substring throw, and a null Text
            // throws on the Length check.
            if (Text.Length > Length)
                return Text.Substring(0, Length);
            else
                return Text;
        }
		#endregion
		#region adjectives
		/// <summary>
		/// Get an adjective for a target count.
		/// </summary>
		public static string GetAdjective(int RealValue, int StandardValue)
		{
			// Adj_Many is chosen once the real count reaches three times the standard. With
			// StandardValue 4, a RealValue of 12 returns Adj_Many and 11 returns Adj_Standard. A
			// StandardValue of 0 makes every non-negative count "many".
			if (RealValue >= StandardValue * 3)
				return Adj_Many;
			else
				return Adj_Standard;
		}
		#endregion
		#region orders
		/// <summary>
		/// Generate order text.
		/// </summary>
		/// <param name="Type">Type of unit specified.</param>
		/// <param name="Location">Patrol area.</param>
		/// <returns>Order text.</returns>
		public static string Set_HuntForUnspecific(string Type, string Location)
		{
			// Like every Set_ builder, this checks OutputLanguage on each call. The English branch
			// lowercases Type while German keeps it as given. For example, ("Destroyers", "CA 52")
			// in English yields "...increased activity of destroyers in your assigned area. Patrol
			// area CA 52 and operate ... against destroyers."
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "In ihrem Einsatzgebiet werden verstärkt ";
				r += Type;
                r += " erwartet. Patrouillieren Sie das Gebiet ";
				r += Location;
                r += " und greifen Sie dort bevorzugt ";
				r += Type;
				r += " an.";
			}
			else
			{
                r = "Recent reports show an increased activity of ";
				r += Type.ToLower();
                r += " in your assigned area. Patrol area ";
				r += Location;
                r += " and operate preferrably against ";
				r += Type.ToLower();
				r += ".";
			}
			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Type">Type of unit specified.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_Distract(string Type, string Location)
		{
			// Location and Type are each inserted once. Only English lowercases Type.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Patrouillieren Sie das Gebiet ";
				r += Location;
				r += " und lenken Sie die dort operierenden ";
				r += Type;
                r += " von unseren Überwassereinheiten ab.";
			}
			else
			{
                r = "You have order to patrol sector ";
				r += Location;
				r += " and distract any ";
				r += Type.ToLower();
                r += " operating in that area from our surface vessels.";
			}
			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
		/// <param name="Type">Type of unit specified.</param>
        /// <returns>Order text.</returns>
		public static string Set_HuntForSpecific(string Name, string Location, string Type)
		{
			// The argument order is Name, Location, Type. Name is wrapped in single quotes and
			// appears twice in both languages, as does Location.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Gebiet ";
				r += Location;
				r += " hält sich vermutlich ";
				r += Type;
				r += " '";
				r += Name;
                r += "' auf. Patrouillieren Sie das Gebiet ";
				r += Location;
				r += " und nehmen die Jagd nach der '";
				r += Name;
				r += "' auf.";
			}
			else
			{
				r = "Recent reports indicate that ";
				r += Type.ToLower();
				r += " '";
				r += Name;
				r += "' is operating in sector ";
				r += Location;
				r += ". Patrol area ";
				r += Location;
				r += " and take up pursuit of the '";
				r += Name;
				r += "'.";
			}
			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_HuntForConvoy(string Name, string Location)
		{
			// Name is inserted without quotes or case change in both languages, and Location
			// appears twice.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Gebiet ";
				r += Location;
				r += " hält sich vermutlich der Geleitzug ";
				r += Name;
                r += " auf. Patrouillieren Sie das Gebiet ";
				r += Location;
				r += " und nehmen die Jagd nach ";
				r += Name;
				r += " auf.";
			}
			else
			{
				r = "U-Boat reports indicate that convoy ";
				r += Name;
                r += " is sailing through sector ";
				r += Location;
				r += ". Patrol area ";
				r += Location;
                r += " and take up pursuit of ";
				r += Name;
				r += ".";
			}
			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
        /// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_HuntForTaskgroup(string Location)
		{
			// Only the location varies. The target is always an unnamed enemy taskgroup, so no
			// name or type is passed.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Gebiet ";
				r += Location;
                r += " hält sich vermutlich eine feindliche Einsatzgruppe auf. Patrouillieren Sie das Gebiet ";
				r += Location;
                r += " und setzen Sie alles daran, die Kriegsschiffe zu stellen und anzugreifen.";
			}
			else
			{
                r = "An enemy taskgroup is probably operating in area ";
				r += Location;
                r += ". Patrol sector ";
				r += Location;
                r += " and make every possible effort to find and destroy the warships.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
		/// <param name="Type">Type of unit specified.</param>
        /// <returns>Order text.</returns>
		public static string Set_Find(string Name, string Location, string Type)
		{
			// Name is quoted and used twice. Type is lowercased only in English, and Location
			// appears once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Wiederholt Meldungen über Aufenthalt von ";
				r += Type;
				r += " '";
				r += Name;
                r += "' in ";
				r += Location;
                r += " eingetroffen. Stellen Sie Kontakt zur '";
				r += Name;
				r += "' her, bleiben Sie in Reichweite und melden Sie ihre Position bis weitere Befehle eintreffen.";
			}
			else
			{
                r = "HQ received several reports about sighting of ";
				r += Type.ToLower();
				r += " '";
				r += Name;
				r += "' in ";
				r += Location;
				r += ". Establish visual contact with '";
				r += Name;
				r += "', maintain striking distance and report situation until new orders arrive.";
			}
			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_FindConvoy(string Name, string Location)
		{
			// Same shape as Set_HuntForConvoy: the convoy name is unquoted and appears twice,
			// Location once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Gebiet ";
				r += Location;
				r += " hält sich vermutlich der Geleitzug ";
				r += Name;
                r += " auf. Stellen Sie Kontakt zu ";
				r += Name;
                r += " her, und halten Sie Fühlung bis weitere Boote herangeführt werden können.";
			}
			else
			{
				r = "Convoy ";
				r += Name;
				r += " is probably moving through sector ";
				r += Location;
				r += ". Establish position of ";
				r += Name;
				r += " and act as contact boat until more boats have been relocated to the battle.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_FindTaskgroup(string Location)
		{
			// Location appears twice in both languages, and the target stays an unnamed taskgroup.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Gebiet ";
				r += Location;
                r += " hält sich vermutlich eine feindliche Einsatzgruppe auf. Suchen Sie das Gebiet ";
				r += Location;
                r += " ab. Wenn Sie Kontakt hergestellt haben, geben Sie Positionsmeldungen ab, bis weitere Befehle eintreffen.";
			}
			else
			{
                r = "An enemy taskgroup is probably operating in area ";
				r += Location;
                r += ". Search sector ";
				r += Location;
                r += ". After you have sighted the taskgroup, radio contact reports until new orders arrive.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_Patrol(string Location)
		{
			// The fixed text already contains the word quadrant, so Location is inserted right
			// after it and is expected to be just the designation.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Ihr Auftrag ist, Quadrant ";
				r += Location;
                r += " zu patrouillieren und Meldungen über alle gegnerischen Schiffsbewegungen zu übermitteln.";
			}
			else
			{
                r = "Your mission is to patrol quadrant ";
				r += Location;
                r += " and transmit reports about enemy ship activity in the sector.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Type">Type of unit specified.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_InformAxis(string Type, string Location)
		{
			// Type appears twice, lowercased in English and unchanged in German, and Location
			// appears once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Das Oberkommando gibt bekannt, dass sich im Einsatzgebiet mehrere unserer ";
				r += Type;
                r += " aufhalten. Es ergeht deshalb ausdrücklicher Befehl, dass in ";
				r += Location;
                r += " nur eindeutig als feindlich identifizierte ";
				r += Type;
				r += " angegriffen werden dürfen!";
			}
			else
			{
                r = "High Command announces that several of our ";
				r += Type.ToLower();
				r += " are operating in your area. Therefore, you are given strict orders to attack only clearly identified ";
				r += Type.ToLower();
				r += " in sector ";
				r += Location;
				r += ".";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Type">Type of unit specified.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_ProtectAxis(string Type, string Location)
		{
			// Type appears twice and Location once. English lowercases both Type occurrences.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "In ihrem Einsatzgebiet halten sich mehrere unserer ";
				r += Type;
                r += " auf. Schützen Sie unsere ";
				r += Type;
                r += " im Gebiet ";
				r += Location;
				r += ".";
			}
			else
			{
                r = "Several of our ";
				r += Type.ToLower();
                r += " are operating in your patrol area. Your mission is to protect our ";
				r += Type.ToLower();
                r += " in sector ";
				r += Location;
				r += ".";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_ProtectConvoys(string Location)
		{
			// Only Location varies and appears twice. No type or name is involved.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Einsatzgebiet ";
				r += Location;
                r += " finden zusätzliche Nachschubkonvois statt, deren Überleben überaus wichtig für unsere Kriegsanstrengungen ist. Patrouillieren Sie ";
				r += Location;
                r += " und bekämpfen Sie feindliche Kampfschiffe zur Unterstützung unserer Geleitzüge.";
			}
			else
			{
                r = "Additional supply convoys will be moved through area ";
				r += Location;
                r += ", the survival of which is extremely important for our war efforts. Patrol ";
				r += Location;
                r += " and attack enemy combat ships to support our convoys.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
		/// <param name="Type">Type of unit specified.</param>
        /// <returns>Order text.</returns>
		public static string Set_SupportAxis(string Name, string Location, string Type)
		{
			// Name is quoted and used twice, Type once (lowercased in English), and Location once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Im Gebiet ";
				r += Location;
				r += " operiert ";
				r += Type;
				r += " '";
				r += Name;
                r += "'. Stellen Sie Kontakt zur '";
				r += Name;
                r += "' auf, bleiben Sie in ihrer Nähe und geben ihr Unterstützung im Falle eines Angriffs.";
			}
			else
			{
                r = "Our ";
				r += Type.ToLower();
				r += " '";
				r += Name;
				r += "' is operating in sector ";
				r += Location;
				r += ". Make contact with '";
				r += Name;
                r += "', stay in close range to to her and give fighting support in case of an attack.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_Infiltrate(string Location)
		{
			// Location appears twice, once for entering and once for leaving.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Dringen sie in ";
				r += Location;
                r += " ein und greifen Sie dort feindliche Ziele an. Verlassen Sie ";
				r += Location;
                r += " unauffällig. Gehen Sie dabei kein unnötiges Risiko ein.";
			}
			else
			{
                r = "Sneak into ";
				r += Location;
                r += " and attack the enemy ships there. Try to leave ";
				r += Location;
                r += " undetected, and avoid unnecessary risks during this mission.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_Espionage(string Location)
		{
			// Same two-slot pattern as Set_Infiltrate, with text that forbids attacking.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Dringen sie in ";
				r += Location;
                r += " ein und erkunden Sie dort stattfindende Schiffsbewegungen, sowie Verteidigungs- und Hafenanlagen. Greifen Sie auf keinen Fall an! Sollten Sie entdeckt werden, verlassen Sie ";
				r += Location;
				r += " unauffällig.";
			}
			else
			{
                r = "Sneak into ";
				r += Location;
                r += " and investigate ship traffic, as well as local defense and port facilities. You have strict order to not attack! Should you be detected, leave ";
				r += Location;
                r += " unobtrusively.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
		/// <param name="Type">Type of unit specified.</param>
        /// <returns>Order text.</returns>
		public static string Set_EspionageSpecific(string Name, string Location, string Type)
		{
			// Name is quoted once, Type is lowercased only in English, and Location appears once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "OKM geht davon aus, dass ";
				r += Type;
				r += " '";
				r += Name;
                r += "' von ";
				r += Location;
                r += " aus gegen unsere Überwasserstreitkräfte operiert. Sie müssen den Liegeplatz erkunden. Greifen Sie nur an, wenn das den Erfolg Ihrer Aufklärungsmission nicht gefährdet.";
			}
			else
			{
                r = "HQ suspects that ";
				r += Type.ToLower();
				r += " '";
				r += Name;
				r += "' has been relocated to ";
				r += Location;
                r += " to operate against our surface forces. Your mission is to make out her berth. Attack permission only given if the success of your mission is not compromised!";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_PatrolPort(string Location)
		{
			// Location is the only variable and is inserted once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Aufgrund der gestiegenen strategischen Bedeutung von ";
				r += Location;
                r += " erhalten Sie den Befehl, die Hafenzufahrten zu patrouillieren und möglichst lange den feindlichen Nachschubverkehr zu unterbinden.";
			}
			else
			{
                r = "Because of the increased strategic importance of ";
				r += Location;
                r += " you have order to patrol the harbour approaches and disrupt enemy supply traffic for as long as possible.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_AttackPort(string Name, string Location)
		{
			// Here Name, not a type, is lowercased in English, because it fills the "sink any ..."
			// slot. German inserts it unchanged.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Sie wurden mit einer besonders wichtigen Mission versehen. Überwinden Sie die Sicherungen in ";
				r += Location;
                r += ", versenken Sie dort liegende ";
				r += Name;
                r += " und weitere kriegswichtige Ziele. Das OKM sichert Ihnen jede mögliche Unterstützung zu.";
			}
			else
			{
                r = "You have been given a very important mission. Force entrance into ";
				r += Location;
                r += ", and sink any ";
				r += Name.ToLower();
                r += " and other valuable targets you find. You will be given every possible support by HQ.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
		/// <param name="Type">Type of unit specified.</param>
        /// <returns>Order text.</returns>
		public static string Set_SinkInPort(string Name, string Location, string Type)
		{
			// Type and the quoted Name each appear once, with Type lowercased in English, and
			// Location is inserted once.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Sie wurden mit einer ausserordentlich wichtigen Mission versehen. Überwinden Sie die Sicherungen in ";
				r += Location;
				r += ", versenken Sie ";
				r += Type;
				r += " '";
				r += Name;
                r += "' und weitere kriegswichtige Ziele. Das OKM sichert Ihnen jede mögliche Unterstützung zu.";
			}
			else
			{
                r = "You have been given an extremely important mission. Force entrance into ";
				r += Location;
				r += ", and sink the ";
				r += Type.ToLower();
				r += " '";
				r += Name;
                r += "', as well as other valuable targets you find. You will be given every possible support by HQ.";
			}

			return r;
		}
        /// <summary>
        /// Generate order text.
        /// </summary>
		/// <param name="Name">Name of target.</param>
		/// <param name="Location">Patrol area.</param>
        /// <returns>Order text.</returns>
		public static string Set_ContactPort(string Name, string Location)
		{
			string r;
			// The purpose is drawn once per call, before the language branch. Values 0, 1 and 2
			// select documents, passengers or further orders, and any other value leaves the
			// purpose phrase empty.
			int n = CRandom.GetInteger(3);
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Begeben Sie sich unauffällig nach ";
				r += Location;
                r += " und stellen Sie den Kontakt mit der '";
				r += Name;
				r += "' her, um ";
				if (n == 0)
					r += "Dokumente zu übernehmen";
				if (n == 1)
					r += "Passagiere aufzunehmen";
				if (n == 2)
					r += "weitere Befehle entgegenzunehmen";

                // The closing warning repeats Location, so the location string appears twice in
                // the finished order.
                r += ". Seien Sie vorsichtig - Ihre Anwesenheit in ";
				r += Location;
                r += " darf auf keinen Fall bemerkt werden!";
			}
			else
			{
                r = "Sail secretely into ";
				r += Location;
                r += " and make contact with the '";
				r += Name;
				r += "' to ";
				if (n == 0)
					r += "take over documents";
				if (n == 1)
					r += "take over passengers";
				if (n == 2)
					r += "receive further orders";

                r += ". Be extremely careful - your presence in ";
				r += Location;
                r += " must not be detected by the local authorities!";
			}

			return r;
		}
        /// <summary>
        /// Generate a weather report for the specified date range in campaign and location.
        /// </summary>
		/// <param name="Date1">Start date of forecast range.</param>
		/// <param name="Date2">End date of forecast range.</param>
		/// <param name="Location">Location which conditions will be predicted.</param>
        /// <returns>Weather report.</returns>
		public static string Set_WeatherReport(string Date1, string Date2, string Location)
		{
			// The dates are plain strings inserted verbatim, so their format is whatever the
			// caller produced. Location follows the word quadrant as in Set_Patrol.
			string r;
			if (CConfiguration.OutputLanguage == CSh3Types.Language.German)
			{
                r = "Halten Sie sich vom ";
				r += Date1;
				r += " bis ";
				r += Date2;
				r += " im Quadrant ";
				r += Location;
                r += " zur Wettervorhersage auf. Geben Sie regelmässig Meldungen über meteorologische Bedingungen ab.";
			}
			else
			{
                r = "Between ";
				r += Date1;
				r += " and ";
				r += Date2;
				r += " you are to take up position in quadrant ";
				r += Location;
                r += " for weather reporting. Send regular transmitions about meteorologic conditions.";
			}

			return r;
		}
		#endregion
		#endregion
	}
}
