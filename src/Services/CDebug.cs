/*
 * Writes log text to Sh3Gen.log in the program folder. Initialize must run after CConfiguration
 * sets Sh3GenPath, and any failure while opening or writing is swallowed.
 */
using System;
using Sh3Gen2.Foundation.Files;

namespace Sh3Gen2.Services
{
	public abstract class CDebug
	{
		protected static	CStreamFile			m_LogFile;
		public static		CStreamFile			LogFile
		{
			get
			{
				return m_LogFile;
			}
		}

		public static void Initialize()
		{
			try
			{
				m_LogFile = new CStreamFile(CConfiguration.Sh3GenPath+"\\Sh3Gen.log",false);
			}
			catch(Exception)
			{
			}
		}

		public static void Print(string Text)
		{
			try
			{
				m_LogFile.Write(Text);
			}
			catch(Exception)
			{
			}
		}
	}
}
