/*
 * Holds program-wide settings as static fields with built-in defaults. Initialize fills them from
 * Sh3Gen.ini, the Windows registry and Parameters.ini, and Finalize writes the user-facing
 * settings back to Sh3Gen.ini. Initialize must run before the folder properties or ReadParameters
 * are used, because it sets Sh3GenPath. It also reads Reliability and Intelligence before calling
 * ReadParameters, which scales the tuning values by them. Each settings read sits in its own try
 * block, so a missing or malformed entry keeps the current value or restores a fixed default and
 * does not stop startup.
 */
using System;
using System.IO;

using Microsoft.Win32;

using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Foundation.Files;

namespace Sh3Gen2.Services
{
	public abstract class CConfiguration
	{
		// general configuration
		public static string				Sh3GenPath					= null;

		/// <summary>
		/// Folder that contains sh3.exe. It is taken from the registry and then replaced by a
		/// stored Settings entry if sh3.exe exists there; it stays null when neither check finds
		/// the executable.
		/// </summary>
		public static string				Sh3Path						= null;
		/// <summary>
		/// Full path of the savegame file, kept only when that file exists; Finalize writes it back
		/// only when it is non-null.
		/// </summary>
		public static string				Savegame					= null;

		/// <summary>
		/// Initialize maps the stored text "German" to German and any other readable value to
		/// English.
		/// </summary>
		public static CSh3Types.Language	OutputLanguage				= CSh3Types.Language.German;

		// documentation flags
		public static bool					Flag_ShipActivityPeriod	= false;
		public static bool					Flag_Aircoverage			= false;

		/// <summary>
		/// These initial values match the fallbacks restored in Initialize's catch blocks, so
		/// change both together.
		/// </summary>
		public static bool					Flag_IngameMap				= true;
		public static bool					Flag_MapMarkers				= false;
		public static bool					Flag_WarDiary				= true;
		public static bool					Flag_StandingOrders			= true;
		public static bool					Flag_IntelligenceReport		= true;
		public static bool					Flag_GeneralSituation		= false;
		public static bool					Flag_NamingSystem			= true;
		public static bool					Flag_MissionObjectives		= true;

		public static bool					Flag_RndLayer				= true;
		public static bool					Flag_ScrLayer				= true;
		public static bool					Flag_LndLayer				= true;

		// options
		public static double				Intelligence				= 1.0;
		/// <summary>
		/// Floored at 0.1 in Initialize, so dividing the time frame by it in ReadParameters can at
		/// most multiply that value by ten.
		/// </summary>
		public static double				Reliability					= 1.0;

		// system configuration

		// Keywords
		public static string				Kwd_GenericMerchants		= "Merchants";
		public static string				Kwd_UnknownLocation			= "Unknown";
		public static string				Kwd_DefaultPatrolArea		= "AM";

		// intelligence configuration
		public static int					Inc_IntelligenceTimeFrame	= 31;
		public static int					Thd_StandingOrdersPeriod	= 30;

		/// <summary>
		/// ReadParameters does not load this value, so it keeps its initial value.
		/// </summary>
		public static double				Coeff_CartographicNameChance= 1.0;

		// location intelligence
		public static double				Coeff_LocationUpdateModifier_German	= 0.7;
		public static double				Coeff_LocationUpdateModifier_Axis	= 0.6;
		public static double				Coeff_LocationUpdateModifier_NeutralAxis	= 1.0;
		public static double				Coeff_LocationUpdateModifier_Neutral	= 1.0;
		public static double				Coeff_LocationUpdateModifier_NeutralAllies	= 0.5;
		public static double				Coeff_LocationUpdateModifier_Allies	= 0.3;

		public static double				Inc_LocationUpdateBaseValue		= 0.5;
		public static double				Delta_LocationUpdateVariation	= 0.5;

		public static int					Thd_LocationUpdateMinGroups		= 0;

		// group intelligence
		public static double				Coeff_GroupVisibleModifier_German			= 0.7;
		public static double				Coeff_GroupVisibleModifier_Axis				= 0.6;
		public static double				Coeff_GroupVisibleModifier_NeutralAxis		= 1.0;
		public static double				Coeff_GroupVisibleModifier_Neutral			= 1.0;
		public static double				Coeff_GroupVisibleModifier_NeutralAllies	= 1.0;
		public static double				Coeff_GroupVisibleModifier_Allies			= 0.075;
		public static double				Coeff_GroupVisibleModifier_AlliedWarship	= 6.0;
		public static double				Coeff_GroupVisibleModifier_AlliedTaskgroup	= 0.5;
		public static double				Coeff_GroupVisibleModifier_AlliedValuable	= 3.0;
		public static double				Coeff_GroupVisibleModifier_AlliedConvoy		= 1.5;

		// theater assessment
		public static double				Thd_SituationUpdate_Theater				= 0.4;
		/// <summary>
		/// Of the theater thresholds, only the double above is divided by Intelligence; these
		/// integer thresholds are used as loaded.
		/// </summary>
		public static int					Thd_SituationUpdate_Single				= 10;
		public static int					Thd_SituationUpdate_Warships				= 5;
		public static int					Thd_SituationUpdate_Neutrals				= 10;
		public static int					Thd_SituationUpdate_Hunters				= 20;
		public static int					Thd_SituationUpdate_Convoys				= 3;

		// merchants
		public static int					Thd_MerchantUpdate_Single					= 2;
		public static double				Coeff_MerchantUpdateModifier_Single	= 1.0;

		// positional variation
		public static double				Delta_PositionalVariation_Theater			= 2500.0;
		public static double				Delta_PositionalVariation_Location			= 0;

		// complementary documentation
		public static double				Coeff_BaseVisibleModifier_AlliedAirbase	= 0.6;

		/// <summary>
		/// The two aircraft range values are loaded from the Aircoverage section; the two air base
		/// ranges below are not read from Parameters.ini and keep these values.
		/// </summary>
		public static double				Inc_AircraftRangeBaseValue					= 500.0;
		public static double				Delta_AircraftRangeVariation				= 250;
		public static double				Inc_AirBaseRangeInner						= 5000;
		public static double				Inc_AirBaseRangeOuter						= 20000;

		/// <summary>
		/// Settings file opened by Initialize and opened again by Finalize.
		/// </summary>
		protected static CIniFile			m_IniFile;

		/// <summary>
		/// Set only when the stored savegame exists: it is the folder two levels above the folder
		/// that holds the savegame.
		/// </summary>
		public static string				CareerPath;

		/// <summary>
		/// These paths append fixed subpaths to Sh3GenPath, so they are only meaningful after
		/// Initialize. Before that, null concatenates as empty and gives a rooted path such as
		/// \Database\Dictionary.
		/// </summary>
		public static string				Sh3GenOrdersFolder		
		{
			get
			{
				return Sh3GenPath+@"\Database\Campaign\Orders";
			}
		}
		public static string				Sh3GenCampaignFolder
		{
			get
			{
				return Sh3GenPath+@"\Database\Campaign\Campaigns";
			}
		}
		public static string				Sh3GenDictionaryFolder
		{
			get
			{
				return Sh3GenPath+@"\Database\Dictionary";
			}
		}
		public static void Initialize(string StartupPath)
		{
			Sh3GenPath=StartupPath;
			try
			{
				// If construction throws, m_IniFile stays null, so every later ReadString throws
				// and each setting falls back through its own catch block.
				m_IniFile=new CIniFile(StartupPath+"\\Sh3Gen.ini");
			}
			catch(Exception)
			{
			}

			try
			{
				// OpenSubKey returns null for a missing key and GetValue returns null for a
				// missing value; dereferencing either throws, and Sh3Path then keeps its earlier
				// value.
				RegistryKey reg_Key=Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ubisoft\\Silent Hunter III");	
				string Path=reg_Key.GetValue("InstalledPath").ToString().Replace("@","");
				FileInfo Info=new FileInfo(Path+"\\sh3.exe");
				// The registry path is accepted only if sh3.exe exists in it; otherwise Sh3Path is
				// reset to null.
				if(Info.Exists)
				{
					Sh3Path=Path;
				}
				else Sh3Path=null;
			}
			catch(Exception)
			{
			}

			try						// if you have save a config for your own
			{
				// A stored path replaces the registry result only when sh3.exe exists in it;
				// otherwise the registry result stands.
				string Path=m_IniFile.ReadString("Settings","Sh3Path");
				FileInfo Info=new FileInfo(Path+"\\sh3.exe");
				if(Info.Exists)
				{
					Sh3Path=Path;
				}
			}
			catch(Exception)
			{
			}

			try
			{
				string SavePath=m_IniFile.ReadString("Player","Savegame");
				FileInfo Info=new FileInfo(SavePath);
				if(Info.Exists)
				{
					Savegame=SavePath;
					// For a savegame at C:\A\B\C\save.sav, Directory is C:\A\B\C and two Parent
					// steps give C:\A.
					CareerPath=Info.Directory.Parent.Parent.FullName;
				}
			}
			catch(Exception)
			{
			}

			try
			{
				string Language=m_IniFile.ReadString("Settings","OutputLanguage");
				// The comparison is exact and case-sensitive, so a readable value such as "german"
				// selects English.
				if(Language=="German")
				{
					OutputLanguage=CSh3Types.Language.German;
				}
				else
				{
					OutputLanguage=CSh3Types.Language.English;
				}
			}
			catch(Exception)
			{
			}

			try
			{
				// The catch block here has no fallback, so a missing or invalid entry keeps the
				// field's current value. The flags further down restore fixed defaults instead.
				Flag_ShipActivityPeriod=Boolean.Parse(m_IniFile.ReadString("Settings","ShipActivityPeriod"));
			}
			catch(Exception)
			{
			}

			try
			{
				Flag_Aircoverage=Boolean.Parse(m_IniFile.ReadString("Settings","Aircoverage"));
			}
			catch(Exception)
			{
			}

			// others
			try
			{
				Flag_IngameMap=Boolean.Parse(m_IniFile.ReadString("Settings","IngameMap"));
			}
			catch(Exception)
			{
				// Each catch block below resets the flag to its initializer value rather than
				// keeping whatever value it held before.
				Flag_IngameMap=true;
			}
			
			try
			{
				Flag_MapMarkers=Boolean.Parse(m_IniFile.ReadString("Settings","MapMarkers"));
			}
			catch(Exception)
			{
				Flag_MapMarkers=false;
			}

			try
			{
				Flag_WarDiary=Boolean.Parse(m_IniFile.ReadString("Settings","WarDiary"));
			}
			catch(Exception)
			{
				Flag_WarDiary=true;
			}

			try
			{
				Flag_StandingOrders=Boolean.Parse(m_IniFile.ReadString("Settings","StandingOrders"));
			}
			catch(Exception)
			{
				Flag_StandingOrders=true;
			}

			try
			{
				Flag_IntelligenceReport=Boolean.Parse(m_IniFile.ReadString("Settings","IntelligenceReport"));
			}
			catch(Exception)
			{
				Flag_IntelligenceReport=true;
			}

			try
			{
				Flag_GeneralSituation=Boolean.Parse(m_IniFile.ReadString("Settings","GeneralSituation"));
			}
			catch(Exception)
			{
				Flag_GeneralSituation=false;
			}
		
			try
			{
				Flag_NamingSystem=Boolean.Parse(m_IniFile.ReadString("Settings","NamingSystem"));
			}
			catch(Exception)
			{
				Flag_NamingSystem=true;
			}
			try
			{
				Flag_MissionObjectives=Boolean.Parse(m_IniFile.ReadString("Settings","MissionObjectives"));
			}
			catch(Exception)
			{
				Flag_MissionObjectives=true;
			}

			try
			{
				// Double.Parse uses the current culture, just as ToString does in Finalize, so a
				// value written on a machine is read back the same way there.
				Intelligence=Double.Parse(m_IniFile.ReadString("Settings","Intelligence"));
			}
			catch(Exception)
			{
				Intelligence=1.0;
			}

			try
			{
				Reliability=Double.Parse(m_IniFile.ReadString("Settings","Reliability"));
				// Values below 0.1, including zero and negatives, are raised to 0.1, so the
				// division in ReadParameters never divides by zero or flips the sign.
				if(Reliability<0.1)
				{
					Reliability=0.1;
				}
			}
			catch(Exception)
			{
				// An unreadable entry resets Reliability to 1.0, which leaves the time frame
				// unscaled.
				Reliability=1.0;
			}

			try
			{
				Flag_RndLayer=Boolean.Parse(m_IniFile.ReadString("Settings","RndLayer"));
			}
			catch(Exception)
			{
				Flag_RndLayer=true;
			}
			
			try
			{
				Flag_ScrLayer=Boolean.Parse(m_IniFile.ReadString("Settings","ScrLayer"));
			}
			catch(Exception)
			{
				Flag_ScrLayer=true;
			}
			
			try
			{
				Flag_LndLayer=Boolean.Parse(m_IniFile.ReadString("Settings","LndLayer"));
			}
			catch(Exception)
			{
				Flag_LndLayer=true;
			}

			// This call is outside any try block, so an exception from ReadParameters leaves
			// Initialize.
			ReadParameters(Sh3GenPath+"\\Parameters.ini");
		}

		/// <summary>
		/// Overwrites the defaults above with values from the given file and then scales them.
		/// Because it always re-reads the raw file values, calling it again rescales fresh values
		/// instead of compounding earlier scaling.
		/// </summary>
		public static void ReadParameters(string Path)
		{
			CIniFile Params=new CIniFile(Path);

			Inc_IntelligenceTimeFrame=Params.ReadInteger("Intelligence","Inc_IntelligenceTimeFrame");
			// The result is truncated toward zero. With 31 and Reliability 0.4, 31/0.4 = 77.5,
			// which becomes 77.
			Inc_IntelligenceTimeFrame=(int)(Inc_IntelligenceTimeFrame/Reliability);
			Thd_StandingOrdersPeriod=Params.ReadInteger("StandingOrders","Thd_StandingOrdersPeriod");
			
			Coeff_LocationUpdateModifier_German=Params.ReadDouble("LocationUpdate","Coeff_LocationUpdateModifier_German");
			Coeff_LocationUpdateModifier_Axis=Params.ReadDouble("LocationUpdate","Coeff_LocationUpdateModifier_Axis");
			Coeff_LocationUpdateModifier_NeutralAxis=Params.ReadDouble("LocationUpdate","Coeff_LocationUpdateModifier_NeutralAxis");
			Coeff_LocationUpdateModifier_Neutral=Params.ReadDouble("LocationUpdate","Coeff_LocationUpdateModifier_Neutral");
			Coeff_LocationUpdateModifier_NeutralAllies=Params.ReadDouble("LocationUpdate","Coeff_LocationUpdateModifier_NeutralAllies");
			Coeff_LocationUpdateModifier_Allies=Params.ReadDouble("LocationUpdate","Coeff_LocationUpdateModifier_Allies");
			
			Inc_LocationUpdateBaseValue=Params.ReadDouble("LocationUpdate","Inc_LocationUpdateBaseValue");
			Delta_LocationUpdateVariation=Params.ReadDouble("LocationUpdate","Delta_LocationUpdateVariation");
			Thd_LocationUpdateMinGroups=Params.ReadInteger("LocationUpdate","Thd_LocationUpdateMinGroups");
			
			Coeff_GroupVisibleModifier_German=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_German");
			Coeff_GroupVisibleModifier_Axis=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_Axis");
			Coeff_GroupVisibleModifier_NeutralAxis=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_NeutralAxis");
			Coeff_GroupVisibleModifier_Neutral=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_Neutral");
			Coeff_GroupVisibleModifier_NeutralAllies=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_NeutralAllies");
			Coeff_GroupVisibleModifier_Allies=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_Allies");
			Coeff_GroupVisibleModifier_AlliedWarship=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_AlliedWarship");
			Coeff_GroupVisibleModifier_AlliedTaskgroup=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_AlliedTaskgroup");
			Coeff_GroupVisibleModifier_AlliedValuable=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_AlliedValuable");
			Coeff_GroupVisibleModifier_AlliedConvoy=Params.ReadDouble("GroupVisible","Coeff_GroupVisibleModifier_AlliedConvoy");
			
			Thd_SituationUpdate_Theater=Params.ReadDouble("TheaterAssessment","Thd_SituationUpdate_Theater");
			Thd_SituationUpdate_Single=Params.ReadInteger("TheaterAssessment","Thd_SituationUpdate_Single");
			Thd_SituationUpdate_Warships=Params.ReadInteger("TheaterAssessment","Thd_SituationUpdate_Warships");
			Thd_SituationUpdate_Neutrals=Params.ReadInteger("TheaterAssessment","Thd_SituationUpdate_Neutrals");
			Thd_SituationUpdate_Hunters=Params.ReadInteger("TheaterAssessment","Thd_SituationUpdate_Hunters");
			Thd_SituationUpdate_Convoys=Params.ReadInteger("TheaterAssessment","Thd_SituationUpdate_Convoys");
		
			Delta_PositionalVariation_Theater=Params.ReadDouble("PositionalVariation","Delta_PositionalVariation_Theater");
			Delta_PositionalVariation_Location=Params.ReadDouble("PositionalVariation","Delta_PositionalVariation_Location");
			
			Coeff_BaseVisibleModifier_AlliedAirbase=Params.ReadDouble("BaseVisible","Coeff_BaseVisibleModifier_AlliedAirbase");
			
			Inc_AircraftRangeBaseValue=Params.ReadDouble("Aircoverage","Inc_AircraftRangeBaseValue");
			Delta_AircraftRangeVariation=Params.ReadDouble("Aircoverage","Delta_AircraftRangeVariation");
			
			Thd_MerchantUpdate_Single=Params.ReadInteger("MerchantAssessment","Thd_MerchantUpdate_Single");
			Coeff_MerchantUpdateModifier_Single=Params.ReadDouble("MerchantAssessment","Coeff_MerchantUpdateModifier_Single");

			// intelligence adjustment
			Thd_SituationUpdate_Theater/=CConfiguration.Intelligence;

			// A higher Intelligence lowers the theater threshold divided above and raises each
			// coefficient below. For example, with Intelligence 2.0 a theater threshold of 0.4
			// becomes 0.2, and an Allies group coefficient of 0.075 becomes 0.15.
			Coeff_LocationUpdateModifier_German*=CConfiguration.Intelligence;
			Coeff_LocationUpdateModifier_Axis*=CConfiguration.Intelligence;
			Coeff_LocationUpdateModifier_NeutralAxis*=CConfiguration.Intelligence;
			Coeff_LocationUpdateModifier_Neutral*=CConfiguration.Intelligence;
			Coeff_LocationUpdateModifier_NeutralAllies*=CConfiguration.Intelligence;
			Coeff_LocationUpdateModifier_Allies*=CConfiguration.Intelligence;

			Coeff_GroupVisibleModifier_German*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_Axis*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_NeutralAxis*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_Neutral*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_NeutralAllies*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_Allies*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_AlliedWarship*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_AlliedTaskgroup*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_AlliedValuable*=CConfiguration.Intelligence;
			Coeff_GroupVisibleModifier_AlliedConvoy*=CConfiguration.Intelligence;

			// The merchant coefficient is scaled, but the merchant count threshold is not.
			Coeff_MerchantUpdateModifier_Single*=CConfiguration.Intelligence;
		}

		/// <summary>
		/// Creates a new settings file instance instead of reusing m_IniFile, so it works even if
		/// Initialize never created one. A single try block covers every write, so the first write
		/// that throws skips all writes after it.
		/// </summary>
		public static void Finalize()
		{
			try
			{
				m_IniFile=new CIniFile(Sh3GenPath+"\\Sh3Gen.ini");
				// Null paths are skipped, so no entry is written for them.
				if(Sh3Path!=null)
				{
					m_IniFile.Write("Settings","Sh3Path",Sh3Path);
				}
				if(Savegame!=null)
				{
					m_IniFile.Write("Player","Savegame",Savegame);
				}
				if(OutputLanguage==CSh3Types.Language.German)
				{
					m_IniFile.Write("Settings","OutputLanguage","German");
				}
				else
				{
					m_IniFile.Write("Settings","OutputLanguage","English");
				}
				m_IniFile.Write("Settings","ShipActivityPeriod",Flag_ShipActivityPeriod.ToString());
				m_IniFile.Write("Settings","Aircoverage",Flag_Aircoverage.ToString());

				m_IniFile.Write("Settings","MapMarkers",Flag_MapMarkers.ToString());

				m_IniFile.Write("Settings","IngameMap",Flag_IngameMap.ToString());
				m_IniFile.Write("Settings","WarDiary",Flag_WarDiary.ToString());
				m_IniFile.Write("Settings","StandingOrders",Flag_StandingOrders.ToString());
				m_IniFile.Write("Settings","MissionObjectives",Flag_MissionObjectives.ToString());
				m_IniFile.Write("Settings","IntelligenceReport",Flag_IntelligenceReport.ToString());
				m_IniFile.Write("Settings","GeneralSituation",Flag_GeneralSituation.ToString());
				m_IniFile.Write("Settings","NamingSystem",Flag_NamingSystem.ToString());

				// Intelligence and Reliability are saved as the user values (Reliability after the
				// 0.1 floor), not as the scaled tuning values.
				m_IniFile.Write("Settings","Intelligence",Intelligence.ToString());
				m_IniFile.Write("Settings","Reliability",Reliability.ToString());

				m_IniFile.Write("Settings","RndLayer",Flag_RndLayer.ToString());
				m_IniFile.Write("Settings","ScrLayer",Flag_ScrLayer.ToString());
				m_IniFile.Write("Settings","LndLayer",Flag_LndLayer.ToString());
			}
			catch(Exception)
			{
			}
		}
	}
}
