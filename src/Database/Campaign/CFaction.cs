/*
 * Holds one faction of a campaign period: its side and sphere, intelligence level, the unit groups
 * it owns and two pools of names keyed by class. Names are drawn at random and removed from their
 * pool, so each stored name is handed out at most once. A missing class or an empty pool yields an
 * empty string rather than an error.
 */
using System;

using Sh3Gen2.Services;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Units;

namespace Sh3Gen2.Database.Campaign
{
	public class CFaction : Foundation.Containers.CSafeCollectionItem
	{
		#region CFaction properties
		public string Name;
		public CSide Side;
		public CSide Sphere;
		public CGroups Groups = new CGroups();
		public double IntelligenceLevel = 0;
		public CNamesCollection RealNames = new CNamesCollection();
		public CNamesCollection GenericNames = new CNamesCollection();
		#endregion
		
		#region CFaction methods
		public CFaction(string Key, string Name) : base(Key)
		{
			this.Name = Name;
			
			// A new faction has a generic-name list for the "Merchants" class only; AddGenericName
			// with any other class throws unless a list with that key was added to GenericNames
			// first.
			GenericNames.Add(new Database.Dictionary.CNames("Merchants"));
		}
		
		public void Set(CSide Side, CSide Sphere, double IntelligenceLevel)
		{
			this.Side = Side;
			this.Sphere = Sphere;
			this.IntelligenceLevel = IntelligenceLevel;
		}

		public void AddGenericName(string Class, string Name)
		{
			CNames names = GenericNames.Item(Class);
			
			// New names are keyed by their one-based position, e.g. a name added to a list holding
			// two gets key "3".
			names.Add(new CName((names.Count+1).ToString(), Name));
		}

		/// <summary>
		/// Add real names collection to unit database.
		/// </summary>
		/// <param name="RealNames">Names collection.</param>
		public void AddRealNames(CNames RealNames)
		{
			this.RealNames.Add(RealNames);
		}

		public string GetGenericName(string Class)
		{
			try
			{
				CNames names = GenericNames.Item(Class);
				
				if (names.Count > 0)
				{
					CName val = names.Item(CRandom.GetInteger(names.Count));
				
					// Removing the drawn name keeps later calls from returning it again.
					names.RemoveAtIndex(names.IndexOf(val));
				
					return val.Name;
				}
				else
				{
					return "";
				}
			}
			catch
			{
				return "";
			}
		}
		
		public string GetRealName(string Class)
		{
			try
			{
				CNames names = RealNames.Item(Class);
				
				if (names.Count > 0)
				{
					CName val = names.Item(CRandom.GetInteger(names.Count));
				
					names.Remove(val);
					
					// A blank entry is still used up, but the caller gets an empty string, as for
					// an empty pool or unknown class.
					if (val.Name.Trim() == "")
					{
						return "";
					}
					else
					{
						return val.Name;
					}
				}
				else
				{
					return "";
				}
			}
			catch
			{
				return "";
			}
		}
		
		public void AddGroup(CGroup Group)
		{
			Groups.Add(Group);
			
			// Sets the back reference so the group points to the faction that now holds it.
			Group.Faction = this;
		}
		#endregion
	}
}
