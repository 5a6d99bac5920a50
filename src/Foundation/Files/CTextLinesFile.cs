/*
 * Holds a collection of text lines in memory and writes them to a file, one line each, in
 * collection order.
 */
using System.IO;
using System.Text;
using Sh3Gen2.Foundation.Data;

namespace Sh3Gen2.Foundation.Files
{
	public class CTextLinesFile
	{
		protected FileInfo m_File;
		public CTextLines TextLines
		{
			get { return m_TextLines; }
		}
		
		protected CTextLines m_TextLines = new CTextLines();
		
		private StreamWriter m_StreamWriter = null;
		public FileInfo File
		{
			get { return m_File; }
		}
		
		public CTextLinesFile(string File)
		{
			m_File = new FileInfo(File);
		}
		
		/// <summary>
		/// A read-only flag is cleared first so the file can be overwritten. The file is replaced
		/// using Windows-1252 encoding. Any exception, such as an access error, makes the method
		/// return false instead of throwing.
		/// </summary>
		public bool Write()
		{
			try
			{
				//Remove read-only attribute
				if ((m_File.Exists) && ((m_File.Attributes & FileAttributes.ReadOnly) != 0))
				{
					m_File.Attributes = m_File.Attributes & ~FileAttributes.ReadOnly;
				}
				
				//Create file
				m_StreamWriter = new StreamWriter(m_File.FullName, false, Encoding.GetEncoding(1252));
				
				//Write lines
				foreach (CTextLine TextLine in m_TextLines)
				{
					m_StreamWriter.WriteLine(TextLine.Text);
					m_StreamWriter.Flush();
				}
				
				m_StreamWriter.Close();
				
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
