/*
 * Declares the enumerations used across the generator, plus two functions that reduce a unit or
 * group type to a category. GroupType and GroupCategory reuse the numbers of UnitType and
 * UnitCategory for single units and place group kinds at 100 and above. A cast between a paired
 * enum therefore keeps its meaning. GetGroupCategory relies on this: it handles the group kinds
 * itself and casts everything else through GetUnitCategory.
 */
using System;

namespace Sh3Gen2.Foundation.Types
{
	/// <summary>
	/// Types of Silent Hunter III and of Sh3Gen. The numbers of BaseType and UnitType are
	/// the Type= values of the campaign layer files.
	/// </summary>
	public abstract class CSh3Types
	{
		#region Enum Language
		public enum Language
		{
			German,
			English
		}
		#endregion

		#region Enum Source
		/// <summary>
		/// No explicit numbers, so the layers are 0 to 2 in declaration order, unlike the Type=
		/// based enums below.
		/// </summary>
		public enum Source
		{
			Lnd_Layer,
			Scr_Layer,
			Rnd_Layer
		}
		#endregion

		#region Enum BaseType
		/// <summary>
		/// Type of a unit of Campaign_LND.mis.
		/// </summary>
		public enum BaseType
		{
			NavalBase = 1,
			Airbase = 2
		}
		#endregion

		#region Enum UnitType
		/// <summary>
		/// Type of a ship of Campaign_SCR.mis and Campaign_RND.mis.
		/// </summary>
		public enum UnitType
		{
			Battleship = 1,
			Carrier = 2,
			Cruiser = 3,
			Destroyer = 4,
			Escort = 5,
			SmallMerchant = 6,
			MediumMerchant = 7,
			LargeMerchant = 8,
			Tanker = 9,
			Troopship = 10,
			Submarine = 11,
			PatrolBoat = 12,
			Trawler = 13,
			Minefield = 14,
			Subnet = 15,
			Iceberg = 16
		}
		#endregion

		#region Enum UnitCategory
		/// <summary>
		/// Unknown is 0, so a default-initialised UnitCategory reads as Unknown; Iceberg is 10,
		/// well below the 100 where group categories begin.
		/// </summary>
		public enum UnitCategory
		{
			Unknown,
			Warship,
			Escort,
			Merchant,
			Valuable,
			Submarine,
			Patrol,
			Coastal,
			Minefield,
			Subnet,
			Iceberg
		}
		#endregion

		#region Enum GroupType
		/// <summary>
		/// Type of a group: a single unit keeps the number of its UnitType.
		/// </summary>
		public enum GroupType
		{
			Battleship = UnitType.Battleship,
			Carrier = UnitType.Carrier,
			Cruiser = UnitType.Cruiser,
			Destroyer = UnitType.Destroyer,
			Escort = UnitType.Escort,
			SmallMerchant = UnitType.SmallMerchant,
			MediumMerchant = UnitType.MediumMerchant,
			LargeMerchant = UnitType.LargeMerchant,
			Tanker = UnitType.Tanker,
			Troopship = UnitType.Troopship,
			Submarine = UnitType.Submarine,
			PatrolBoat = UnitType.PatrolBoat,
			Trawler = UnitType.Trawler,
			Minefield = UnitType.Minefield,
			Subnet = UnitType.Subnet,
			Iceberg = UnitType.Iceberg,
			/// <summary>
			/// Group kinds start at 100, clear of the single-unit numbers 1 to 16, so the two
			/// ranges never collide.
			/// </summary>
			SmallConvoy = 100,
			LargeConvoy = 101,
			Taskgroup = 102,
			HunterKiller = 103
		}
		#endregion

		#region Enum GroupCategory
		/// <summary>
		/// Category of a group: a single unit keeps the number of its UnitCategory.
		/// </summary>
		public enum GroupCategory
		{
			Unknown = UnitCategory.Unknown,
			Warship = UnitCategory.Warship,
			Escort = UnitCategory.Escort,
			Merchant = UnitCategory.Merchant,
			Valuable = UnitCategory.Valuable,
			Submarine = UnitCategory.Submarine,
			Patrol = UnitCategory.Patrol,
			Coastal = UnitCategory.Coastal,
			Minefield = UnitCategory.Minefield,
			Subnet = UnitCategory.Subnet,
			Iceberg = UnitCategory.Iceberg,
			/// <summary>
			/// Convoy covers both SmallConvoy and LargeConvoy, so group categories run 100 to 102
			/// while group types run 100 to 103.
			/// </summary>
			Convoy = 100,
			Taskgroup = 101,
			HunterKiller = 102
		}
		#endregion

		#region Enums TheaterEncounter LocationEncounter
		/// <summary>
		/// Encounters counted in an area (CArea.CalculateSituation).
		/// </summary>
		public enum TheaterEncounter
		{
			Merchants,
			Supports,
			Warships,
			Neutrals,
			Hunters,
			Convoys
		}

		/// <summary>
		/// Same members in the same order as TheaterEncounter, so both share numbers 0 to 5 and a
		/// cast between them keeps the member.
		/// </summary>
		public enum LocationEncounter
		{
			Merchants,
			Supports,
			Warships,
			Neutrals,
			Hunters,
			Convoys
		}
		#endregion

		#region Method GetUnitCategory
		/// <summary>
		/// Folds the sixteen unit types into ten categories; any number outside 1 to 16, such as 0
		/// or a group type, reaches default and yields Unknown.
		/// </summary>
		public static UnitCategory GetUnitCategory(UnitType Type)
		{
			switch (Type)
			{
				case UnitType.Battleship:
				case UnitType.Carrier:
				case UnitType.Cruiser:
					return UnitCategory.Warship;
				case UnitType.Destroyer:
				case UnitType.Escort:
					return UnitCategory.Escort;
				case UnitType.SmallMerchant:
				case UnitType.MediumMerchant:
				case UnitType.LargeMerchant:
					return UnitCategory.Merchant;
				case UnitType.Tanker:
				case UnitType.Troopship:
					return UnitCategory.Valuable;
				case UnitType.Submarine:
					return UnitCategory.Submarine;
				case UnitType.PatrolBoat:
					return UnitCategory.Patrol;
				case UnitType.Trawler:
					return UnitCategory.Coastal;
				case UnitType.Minefield:
					return UnitCategory.Minefield;
				case UnitType.Subnet:
					return UnitCategory.Subnet;
				case UnitType.Iceberg:
					return UnitCategory.Iceberg;
				default:
					return UnitCategory.Unknown;
			}
		}
		#endregion

		#region Method GetGroupCategory
		public static GroupCategory GetGroupCategory(GroupType Type)
		{
			switch (Type)
			{
				case GroupType.SmallConvoy:
				case GroupType.LargeConvoy:
					return GroupCategory.Convoy;
				case GroupType.Taskgroup:
					return GroupCategory.Taskgroup;
				case GroupType.HunterKiller:
					return GroupCategory.HunterKiller;
				default:
					// Single-unit group types share UnitType numbers, so GroupType.Tanker (9)
					// casts to UnitType.Tanker, maps to Valuable (4), and casts back to
					// GroupCategory.Valuable (4).
					return (GroupCategory)GetUnitCategory((UnitType)Type);
			}
		}
		#endregion
	}
}
