/*
 * Reads a whole text file into a string array, one element per line, through a reader opened in
 * the constructor.
 */
using System;
using System.IO;

namespace Sh3Gen2.Foundation.Files
{
	public class CBufferFile
	{
		protected FileInfo m_FileInfo;
		public FileInfo FileInfo
		{
			get { return m_FileInfo; }
		}
		
		protected string[] m_Buffer = null;
		public string[] Buffer
		{
			get { return m_Buffer; }
		}

		protected StreamReader m_StreamReader;
		
		public CBufferFile(string Path)
		{
			m_FileInfo = new FileInfo(Path);
			m_StreamReader = new StreamReader(m_FileInfo.FullName);
		}
		
		/// <summary>
		/// Lines go into a scratch array of Max slots and are then copied into a buffer of exactly
		/// the read count. More than Max lines raises an exception that is caught, so Read returns
		/// false. The reader is closed after one read, so a later call also returns false.
		/// </summary>
		public bool Read(int Max)
		{
			try
			{
				if (m_FileInfo.Exists)
				{
					string[] Temp = new string[Max];
					int LineCtr = 0;
					string LineText = m_StreamReader.ReadLine();
					
					while (LineText != null)
					{
						Temp[LineCtr] = LineText;
						LineCtr++;
						LineText = m_StreamReader.ReadLine();
					}
					
					m_Buffer = new string[LineCtr];
					
					for (int i = 0; i < LineCtr; i++)
					{
						m_Buffer[i] = Temp[i];
					}
					
					m_StreamReader.Close();
				}
			}
			catch (Exception)
			{
				return false;
			}
			
			return true;
		}
	}
}
