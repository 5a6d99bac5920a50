using System;
using Sh3Gen2.Foundation.Containers;
using Sh3Gen2.Foundation.Files;

namespace Sh3Gen2.Foundation.Sh3
{
	public class CClgEntries : CSafeCollection
	{
		public int Add(CClgEntry Item)
		{
			return base.Add(Item);
		}

		public void Insert(CClgEntry Item, int Index)
		{
			base.Insert(Item, Index);
		}

		public void Remove(CClgEntry Item)
		{
			base.Remove(Item);
		}

		public new CClgEntry Item(string Key)
		{
			return (CClgEntry)(base.Item(Key));
		}

		public new CClgEntry Item(int Index)
		{
			return (CClgEntry)(base.Item(Index));
		}

		public bool Contains(CClgEntry Item)
		{
			return base.Contains(Item);
		}

		public int IndexOf(CClgEntry Item)
		{
			return base.IndexOf(Item);
		}
	}
	
	public class CClgEntry : CSafeCollectionItem
	{
		public string EntryTitle = null;
		public bool Sh3GenEntry = false;
		public int Type;
		public string Text;
		public string Date;
		public string Time;
		public int Category;
		
		public CClgEntry(string Key, string Text, int Type, int Category, string Date, string Time) : base(Key)
		{
			this.Type = Type;
			this.Text = Text;
			this.Date = Date;
			this.Time = Time;
			this.Category = Category;
		}
	}
	
	public class CClgFile
	{
		public static int Var_MaxLinesPerDiaryPage = 38;
		
		/// <summary>
		/// Sections are named "Log Entry 0", "Log Entry 1" and so on; the other keywords are key
		/// names inside each section.
		/// </summary>
		public static string Kwd_LogEntry = "Log Entry";
		public static string Kwd_Type = "Type";
		public static string Kwd_EntryText = "EntryText";
		public static string Kwd_Date = "Date";
		public static string Kwd_Time = "Time";
		public static string Kwd_Categ = "Categ";
		public static string Kwd_EntryTitle = "EntryTitle";
		public static string Kwd_EntrySource = "EntrySource";
		
		public string Path;
		public CClgEntries Entries = new CClgEntries();
		
		public CClgFile(string Path)
		{
			this.Path = Path;
		}
		
		/// <summary>
		/// Reads sections from 0 upward and stops at the first one that fails to load. A gap in the
		/// numbering therefore hides every later entry.
		/// </summary>
		public void Read()
		{
			CIniFile ClgFile = new CIniFile(Path);
			int CurrentIndex = 0;
			CClgEntry CurrentEntry = null;
			
			do
			{
				CurrentEntry = getEntry(ClgFile, Kwd_LogEntry + " " + CurrentIndex.ToString());
				
				if (CurrentEntry != null)
				{
					Entries.Add(CurrentEntry);
				}
				
				CurrentIndex = CurrentIndex + 1;
			} while (CurrentEntry != null);
		}
		
		/// <summary>
		/// Returns null if any read throws; that null is what ends the loop in Read.
		/// </summary>
		protected CClgEntry getEntry(CIniFile ClgFile, string Section)
		{	
			try
			{
				CClgEntry Entry;
				
				//Get
				int Type = ClgFile.ReadInteger(Section, Kwd_Type);
				string Text = ClgFile.ReadString(Section, Kwd_EntryText);
				string Date = ClgFile.ReadString(Section, Kwd_Date);
				string Time = ClgFile.ReadString(Section, Kwd_Time);
				int Categ = ClgFile.ReadInteger(Section, Kwd_Categ);
				string EntryTitle = ClgFile.ReadString(Section, Kwd_EntryTitle);
				
				//Post
				Entry = new CClgEntry(Section, Text, Type, Categ, Date, Time);
				
				//Compile
				if (EntryTitle != "")
				{
					Entry.EntryTitle = EntryTitle;
					Entry.Sh3GenEntry = false;
				}
				else
				{
					Entry.Sh3GenEntry = true;
					
					//Check for SH3 entries
					if (Text.StartsWith("Feindfahrt"))
					{
						Entry.Sh3GenEntry = false;
					}
					
					if (Text.StartsWith("Ergebnisse"))
					{
						Entry.Sh3GenEntry = false;
					}
					
					if (Text.StartsWith("Patrol "))
					{
						Entry.Sh3GenEntry = false;
					}
				}
				
				return Entry;
			}
			catch
			{
				return null;
			}
		}
		
		public void Write()
		{
			//Remove Existing Log
			System.IO.FileInfo TempFile = new System.IO.FileInfo(Path);
			// Deleting first stops sections left over from a longer earlier log from surviving the
			// rewrite.
			if (TempFile.Exists)
			{
				TempFile.Delete();
			}
			
			CIniFile ClgFile = new CIniFile(Path);
			int CurrentIndex = 0;
			string Section;
			foreach (CClgEntry Entry in Entries)
			{
				// Entries are renumbered from 0 in collection order, giving the unbroken sequence
				// that Read needs.
				Section = Kwd_LogEntry + " " + CurrentIndex.ToString();
				ClgFile.Write(Section, Kwd_Type, Entry.Type);
				ClgFile.Write(Section, Kwd_EntryText, Entry.Text);
				
				//Has Custom Title
				if (! Entry.Sh3GenEntry && (Entry.EntryTitle != null))
				{
					ClgFile.Write(Section, Kwd_EntryTitle, Entry.EntryTitle);
				}
				
				ClgFile.Write(Section, Kwd_Date, Entry.Date);
				ClgFile.Write(Section, Kwd_Time, Entry.Time);
				ClgFile.Write(Section, Kwd_Categ, Entry.Category);
				
				CurrentIndex = CurrentIndex + 1;
			}
		}
	}
}
