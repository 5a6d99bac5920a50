/*
 * Holds the text of one mission order and turns it into a game text line. A Set_ method fills the
 * text from the dictionary template for one kind of mission, and Format then wraps that text into
 * a new text line with line breaks. Until Format runs, TextLine holds a fixed fallback order in
 * German or English, chosen by the output language at construction.
 */
namespace Sh3Gen2.Database.Campaign
{
	using System;


	using Sh3Gen2.Services;
	using Sh3Gen2.Foundation.Types;
	using Sh3Gen2.Foundation.Files;
	using Sh3Gen2.Foundation.Containers;
	using Sh3Gen2.Foundation.Data;
	using Sh3Gen2.Database.Dictionary;


	public class CRealMission : CSafeCollectionItem
	{
		/// <summary>
		/// Stays null until a Set_ method runs; each Set_ call replaces the text set by any earlier
		/// one.
		/// </summary>
		private string m_Text = null;

		protected CTextLine m_TextLine;

		/// <summary>
		/// Once this many characters follow the last break, Format turns the next space into a line
		/// break.
		/// </summary>
		protected int m_LineFeedAt = 60;


		public CRealMission( string Key ) : base( Key )
		{
			if( CConfiguration.OutputLanguage == CSh3Types.Language.German )
			{
				// Each text line gets a fresh GUID string as its key.
				this.m_TextLine = new CTextLine( System.Guid.NewGuid().ToString(), "Seien sie aggressiver!" );
			}
			else
			{
				this.m_TextLine = new CTextLine( System.Guid.NewGuid().ToString(), "Be more aggressive!" );
			}
		}


		public string Text
		{
			get
			{
				return this.m_Text;
			}
		}

		public CTextLine TextLine
		{
			get
			{
				return this.m_TextLine;
			}
		}


		public void Set_HuntForUnspecific( string Type, string Location )
		{
			this.m_Text = CDictionary.Set_HuntForUnspecific( Type, Location );
		}

		public void Set_Distract( string Type, string Location )
		{
			this.m_Text = CDictionary.Set_Distract( Type, Location );
		}


		public void Set_HuntForSpecific( string Name, string Location, string Type )
		{
			this.m_Text = CDictionary.Set_HuntForSpecific( Name, Location, Type );
		}

		public void Set_HuntForConvoy( string Name, string Location )
		{
			this.m_Text = CDictionary.Set_HuntForConvoy( Name, Location );
		}

		public void Set_HuntForTaskgroup( string Location )
		{
			this.m_Text = CDictionary.Set_HuntForTaskgroup( Location );
		}


		public void Set_Find( string Name, string Location, string Type )
		{
			this.m_Text = CDictionary.Set_Find( Name, Location, Type );
		}

		public void Set_FindConvoy( string Name, string Location )
		{
			this.m_Text = CDictionary.Set_FindConvoy( Name, Location );
		}

		public void Set_FindTaskgroup( string Location )
		{
			this.m_Text = CDictionary.Set_FindTaskgroup( Location );
		}


		public void Set_Patrol( string Location )
		{
			this.m_Text = CDictionary.Set_Patrol( Location );
		}


		public void Set_InformAxis( string Type, string Location )
		{
			this.m_Text = CDictionary.Set_InformAxis( Type, Location );
		}

		public void Set_ProtectAxis( string Type, string Location )
		{
			this.m_Text = CDictionary.Set_ProtectAxis( Type, Location );
		}


		public void Set_ProtectConvoys( string Location )
		{
			this.m_Text = CDictionary.Set_ProtectConvoys( Location );
		}


		public void Set_SupportAxis( string Name, string Location, string Type )
		{
			this.m_Text = CDictionary.Set_SupportAxis( Name, Location, Type );
		}


		public void Set_Infiltrate( string Location )
		{
			this.m_Text = CDictionary.Set_Infiltrate( Location );
		}


		public void Set_Espionage( string Location )
		{
			this.m_Text = CDictionary.Set_Espionage( Location );
		}

		public void Set_EspionageSpecific( string Name, string Location, string Type )
		{
			this.m_Text = CDictionary.Set_EspionageSpecific( Name, Location, Type );
		}


		public void Set_PatrolPort( string Location )
		{
			this.m_Text = CDictionary.Set_PatrolPort( Location );
		}

		
		public void Set_AttackPort( string Name, string Location )
		{
			this.m_Text = CDictionary.Set_AttackPort( Name, Location );
		}

		public void Set_SinkInPort( string Name, string Location, string Type )
		{
			this.m_Text = CDictionary.Set_SinkInPort( Name, Location, Type );
		}

		public void Set_ContactPort( string Name, string Location )
		{
			this.m_Text = CDictionary.Set_ContactPort( Name, Location );
		}


		public void Set_WeatherReport( string Date1, string Date2, string Location )
		{
			this.m_Text = CDictionary.Set_WeatherReport( Date1, Date2, Location );
		}


		/// <summary>
		/// Call this after a Set_ method, since the line is built from m_Text; the new line
		/// replaces the fallback or any earlier formatted line and gets a new key.
		/// </summary>
		public void Format()
		{
			this.m_TextLine = new CTextLine( System.Guid.NewGuid().ToString(), this.m_Text );

			// Counter counts characters since the last break, and a space becomes "|" only once
			// Counter exceeds 60. Without an earlier break, the first space at index 61 or later
			// is replaced; if that space is at index 64, Counter restarts at 0 on index 65, and
			// the next break needs a space at index 126 or later.
			int Counter = 0;

			for( int i = 0; i < this.m_TextLine.Text.Length; i++ )
			{
				if( Counter > this.m_LineFeedAt && this.m_TextLine.Text.Substring( i, 1 ) == " " )
				{
					// Removing one character and inserting one keeps the length unchanged, so the
					// loop index stays valid.
					this.m_TextLine.Text = this.m_TextLine.Text.Remove( i, 1 );
					this.m_TextLine.Text = this.m_TextLine.Text.Insert( i, "|" );
					
					Counter = -1;
				}
				Counter++;
			}
		}
	}
}
