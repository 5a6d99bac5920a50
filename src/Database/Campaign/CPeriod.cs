/*
 * Describes one campaign period by its begin and end date and, when constructed, loads the data in
 * that period's folder: an optional parameters file, the factions file and a real and a generic
 * names file for each faction. The folder path is built from the campaign folder, the campaign
 * name and the begin date, so every derived subfolder depends on BeginDate. The static sides are
 * shared instances handed out by GetSide, so every lookup of the same side string returns the same
 * object.
 */
namespace Sh3Gen2.Database.Campaign
{
	using System.IO;

	using Sh3Gen2.Services;
	using Sh3Gen2.Foundation.Types;
	using Sh3Gen2.Foundation.Files;
	using Sh3Gen2.Foundation.Containers;
	using Sh3Gen2.Database.Campaign.Files;


	public class CPeriod : CSafeCollectionItem
	{
		/// <summary>Represents the Axis Side.</summary>
		public static CSide Axis = new CSide( "Axis", "Axis" );

		/// <summary>Represents the Neutral Side.</summary>
		public static CSide Neutral = new CSide( "Neutral", "Neutral" );

		/// <summary>Represents the Allies Side.</summary>
		public static CSide Allies = new CSide( "Allies", "Allies" );

		/// <summary>Represents the Nature Side.</summary>
		public static CSide Nature = new CSide( "Nature", "Nature" );

		/// <summary>Represents the Unknown Side.</summary>
		public static CSide Unknown = new CSide( "Unknown", "Unknown" );

		public string Name;

		public int BeginDate;

		public int EndDate;

		public CFactions Factions = new CFactions();

		public double AirbaseRange = 0.0;

		public double NavalbaseRange = 0.0;


		public CPeriod( string Key, string Name, int BeginDate, int EndDate ) : base( Key )
		{
			// The fields are set before the init calls because Folder is derived from BeginDate.
			this.Name = Name;
			this.BeginDate = BeginDate;
			this.EndDate = EndDate;

			// The parameters file is read first, so the range drawn below uses whatever
			// configuration that read leaves in place.
			this.initializeParameters();
			this.initializeFactions();
			
			this.AirbaseRange = (int)CRandom.Randomize( CConfiguration.Inc_AircraftRangeBaseValue, CConfiguration.Delta_AircraftRangeVariation );
		}


		/// <summary>Converts a string into a side object.</summary>
		/// <param name="Side"></param>
		/// <returns>Returns a side object.</returns>
		public static CSide GetSide( string Side )
		{
			// Matching is exact and case-sensitive; any other string, including null, falls to
			// Unknown.
			switch( Side )
			{
				case "Axis": return CPeriod.Axis;
				case "Neutral": return CPeriod.Neutral;
				case "Allies": return CPeriod.Allies;
				case "Nature": return CPeriod.Nature;
				default: return CPeriod.Unknown;
			}
		}

		/// <summary>Checks, if a date range is inside the period.</summary>
		/// <param name="GameEntryDate"></param>
		/// <param name="GameExitDate"></param>
		/// <returns>True if a date range is inside the period.</returns>
        public bool InsidePeriod( int GameEntryDate, int GameExitDate )
		{
			// True when the two ranges overlap: a period bound lies in the game range, or the game
			// start lies in the period. With a period of 10..20, a game range of 5..12 matches by
			// the begin date, 12..15 matches by the game start, and 25..30 does not match.
			bool Inside = false;

			if( BeginDate >= GameEntryDate && BeginDate <= GameExitDate ) Inside = true;
			if( EndDate >= GameEntryDate && EndDate <= GameExitDate ) Inside = true;

			if( GameEntryDate >= BeginDate && GameEntryDate <= EndDate ) Inside = true;

			return Inside;
		}


		protected void initializeParameters()
		{
			// A missing parameters file is skipped.
			FileInfo ParametersFileInfo = new FileInfo( Folder + @"\" + BeginDate.ToString() + ".parameters" );
			if( ParametersFileInfo.Exists )
			{
				CConfiguration.ReadParameters( Folder + @"\" + BeginDate.ToString() + ".parameters" );
			}
		}

		protected void initializeFactions()
		{
			CFactionsFile FactionsFile = new CFactionsFile( BeginDate.ToString(), Folder + @"\" + BeginDate.ToString() + "." + CFactionsFile.Extension );

			this.Factions = FactionsFile.Property_Factions;

			foreach( CFaction Faction in this.Factions )
			{
				// Names files are found by the faction's key under the Real and Generic folders;
				// the two-argument constructor keys each name by its position.
				Sh3Gen2.Database.Dictionary.Files.CNamesCollectionFile RealNamesFile = new Sh3Gen2.Database.Dictionary.Files.CNamesCollectionFile( Faction.Name + ".names", Folder_Names_Real + @"\" + Faction.Key + ".names" );
				Faction.RealNames = RealNamesFile.Property_NamesCollection;

				Sh3Gen2.Database.Dictionary.Files.CNamesCollectionFile GenericNamesFile = new Sh3Gen2.Database.Dictionary.Files.CNamesCollectionFile( Faction.Name + ".names", Folder_Names_Generic + @"\" + Faction.Key + ".names" );
				Faction.GenericNames = GenericNamesFile.Property_NamesCollection;
			}
		}


		public string Folder
		{
			get
			{
				return CConfiguration.Sh3GenCampaignFolder + @"\" + CCampaign.Name + @"\" + this.BeginDate.ToString();
			}
		}

		public string Folder_Names
		{
			get
			{
				return this.Folder + @"\Names";
			}
		}

		public string Folder_Names_Convoys
		{
			get
			{
				return this.Folder_Names + @"\Convoys";
			}
		}

		public string Folder_Names_Real
		{
			get
			{
				return this.Folder_Names + @"\Real";
			}
		}

		public string Folder_Names_Generic
		{
			get
			{
				return this.Folder_Names + @"\Generic";
			}
		}
	}
}
