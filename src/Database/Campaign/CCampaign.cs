using System.IO;
using System.Windows.Forms;

namespace Sh3Gen2.Database.Campaign
{
	/// <summary>
	/// Creates, maintains properties and execute a campaign description file.
	/// Analyzes a campaign to identify its periods, factions and sides, patrols and operations.
	/// </summary>
	public abstract class CCampaign
	{
		#region Class Methods
		#region Method Initialize
		/// <summary>
		/// Enfold a sh3 campaign environment (date, user selected options and campaign data) to be available in OOP style.
		/// </summary>
		/// <param name="CampaignName">Selected campaign.</param>
		/// <param name="CampaignDate">Selected operational date.</param>
		/// <param name="CampaignPeriod">Period of the selected campaign.</param>
		public static void Initialize(string CampaignName, int CampaignDate, CPeriod CampaignPeriod)
		{
			Name = CampaignName;
			Date = CampaignDate;
			Period = CampaignPeriod;

			initializeCampaignData();
		}

		#region Method initializeCampaignData
		/// <summary>
		/// Reads campaign name and date and loads all necessary files; initializes values for a campaign.
		/// </summary>
		protected static void initializeCampaignData()
		{
			// The interpreter runs before the convoy loop below, which reads each location's
			// theater.
			Campaign.Interpreter.CInterpreter interpreter = new Campaign.Interpreter.CInterpreter();

			interpreter.Run();
			
			// Add all convoy routes to locations...
			foreach (World.CLocation l in World.CWorld.Locations)
			{
				// Each location gets its theater's convoy collection itself, not a copy of it.
				l.Convoys = l.Theater.Convoys;
			}
			
			// Read all standing orders		
			string Language = "English";
			// Only German selects its own folder; every other output language reads the English
			// orders.
			if (Services.CConfiguration.OutputLanguage == Foundation.Types.CSh3Types.Language.German)
			{
				Language = "German";
			}
			
			// The path is <orders folder>\<campaign>\<language>. GetFiles throws if the folder is
			// missing, and this sits outside the per-file try.
			DirectoryInfo directory = new DirectoryInfo(Services.CConfiguration.Sh3GenOrdersFolder + "\\" + CCampaign.Name + "\\" + Language);
			FileInfo[] listOfFiles = directory.GetFiles("*." + Campaign.Files.COrdersFile.Extension);

			// Process each file
			foreach (FileInfo fi in listOfFiles)
			{
				try
				{
					Campaign.Files.COrdersFile File = new Campaign.Files.COrdersFile(fi.Name, fi.FullName);
					Campaign.CStandingOrders Orders = File.Property_Orders;

					// Only the first order of each file is kept.
					StandingOrders.Add(Orders.Item(0));
				}
				catch
				{
					// A file that fails to read is skipped with a warning, and the remaining files
					// still load.
					MessageBox.Show("There was an error while reading file: \n\n" + fi.FullName + "\n\n" + "The file will be skipped.", "Sh3Gen Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
		#endregion
		#endregion

		#region Class Members
		/// <summary>
		/// Created once and never cleared in this class, so calling Initialize again appends to the
		/// orders already held.
		/// </summary>
		public static Campaign.CStandingOrders StandingOrders = new CStandingOrders();
		public static CPeriod Period;
		public static string Name;
		public static int Date;
		#endregion
		#endregion

		#region Class Constructor
		protected CCampaign(){}
		#endregion
	}
}
