/*
 * Collects the text lines of one dated standing order. Add stores each line three times:
 * untouched, as a format name and as the game text, which may be wrapped.
 */
namespace Sh3Gen2.Database.Campaign
{
	using System;

	using Sh3Gen2.Database.Campaign.Files;
	using Sh3Gen2.Foundation.Files;
	using Sh3Gen2.Foundation.Containers;
	using Sh3Gen2.Foundation.Data;


	public class CStandingOrder : CSafeCollectionItem
	{
		public DateTime Date;

		public CTextLines TextLines = new CTextLines();

		public CTextLines FormatStrings = new CTextLines();

		public CTextLines OriginalTextLines = new CTextLines();

		/// <summary>
		/// Static, so every standing order uses the same wrap width.
		/// </summary>
		protected static int m_LineFeedAt = 60;


		public CStandingOrder( string Key, DateTime Date ) : base( Key )
		{
			this.Date = Date;
		}



		public void Add( string Text, COrdersFile.Format Format )
		{
			// Keys come from TextLines.Count before the line is appended, so all three lists give
			// the same line the same key: the first is "0", the next "1".
			CTextLine TextLine = new CTextLine( this.TextLines.Count.ToString(), Text );
			CTextLine OriginalTextLine = new CTextLine( this.TextLines.Count.ToString(), Text );

			this.OriginalTextLines.Add( OriginalTextLine );

			switch( Format )
			{
				case COrdersFile.Format.None:
					this.FormatStrings.Add( new CTextLine( this.TextLines.Count.ToString(), "None" ) );
					break;
				case COrdersFile.Format.Standard:
					this.FormatStrings.Add( new CTextLine( this.TextLines.Count.ToString(), "Standard" ) );
					int Counter = 0;
					for( int i = 0; i < TextLine.Text.Length; i++ )
					{
						// Wraps like Format in real missions: once more than 60 characters follow
						// the last break, the next space becomes "|".
						if( Counter > CStandingOrder.m_LineFeedAt && TextLine.Text.Substring( i, 1 ) == " " )
						{
							TextLine.Text = TextLine.Text.Remove( i, 1 );
							TextLine.Text = TextLine.Text.Insert( i, "|" );
							
							Counter = -1;
						}
						Counter++;
					}
					break;
			}

			// The length is checked after wrapping; an overlong line only raises a warning dialog
			// and is still added.
			if( TextLine.Text.Length > 255 )
			{
				System.Windows.Forms.MessageBox.Show( "The following text string exceeds the recommended length of 255 characters:\n\n" + Text + "\n\nThe extra characters will not show up correctly in the game.", "Sh3Gen Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
			}

			this.TextLines.Add( TextLine );
		}
	}
}
