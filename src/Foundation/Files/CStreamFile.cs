/*
 * Opens a UTF-8 text writer on a path, either appending to or overwriting the file, and writes one
 * line per call.
 */
using System.IO;
using System.Text;

namespace Sh3Gen2.Foundation.Files
{
	public class CStreamFile
	{
		protected FileInfo m_FileInfo;
		public FileInfo FileInfo
		{
			get { return m_FileInfo; }
		}
		
		protected StreamWriter m_StreamWriter;
		protected Encoding m_Encoding = Encoding.UTF8;
		
		public CStreamFile(string Path, bool Append)
		{
			m_FileInfo = new FileInfo(Path);
			
			if (Append)
			{
				m_StreamWriter = new StreamWriter(m_FileInfo.FullName, Append, m_Encoding);
			}
			
			if (!Append)
			{
				m_StreamWriter = new StreamWriter(m_FileInfo.FullName, Append, m_Encoding);
			}
		}
		
		/// <summary>
		/// Flushing after each line puts it on disk at once, without waiting for the writer to be
		/// closed.
		/// </summary>
		public void Write(string Text)
		{
			m_StreamWriter.WriteLine(Text);
			m_StreamWriter.Flush();
		}
	}
}
