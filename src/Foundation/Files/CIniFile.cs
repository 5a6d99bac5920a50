/*
 * Reads and writes key–value entries in a Windows INI file through the kernel32 private profile
 * functions, converting numbers to and from text.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

namespace Sh3Gen2.Foundation.Files
{
	public class CIniFile
	{
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
		
		private FileInfo m_FileInfo;
		public FileInfo FileInfo
		{
			get { return m_FileInfo; }
		}
		
		public CIniFile(string Path)
		{
			m_FileInfo = new FileInfo(Path);
		}
		
		/// <summary>
		/// With Create false, a missing file throws at construction. With Create true nothing is
		/// written here, and the file only appears once a Write call creates it.
		/// </summary>
		public CIniFile(string Path, bool Create)
		{
			m_FileInfo = new FileInfo(Path);
			if ((!Create) && (!m_FileInfo.Exists)) throw (new Exception());
		}
		
		public void Write(string Section, string Key, string Value)
		{
			WritePrivateProfileString(Section, Key, Value, m_FileInfo.FullName);
		}
		
		public void Write(string Section, string Key, int Value)
		{
			WritePrivateProfileString(Section, Key, Value.ToString(), m_FileInfo.FullName);
		}
		
		public void Write(string Section, string Key, double Value)
		{
			WritePrivateProfileString(Section, Key, Value.ToString(), m_FileInfo.FullName);
		}
		
		/// <summary>
		/// A missing key yields the empty default. Values longer than 254 characters are cut to fit
		/// the 255-character buffer.
		/// </summary>
		public string ReadString(string Section, string Key)
		{
			StringBuilder Temp = new StringBuilder(255);
			GetPrivateProfileString(Section, Key, "", Temp, 255, m_FileInfo.FullName);
			return Temp.ToString();
		}
		
		/// <summary>
		/// Parses with int.Parse, so a missing key (empty text) or a non-numeric value throws
		/// FormatException.
		/// </summary>
		public int ReadInteger(string Section, string Key)
		{
			StringBuilder Temp = new StringBuilder(255);
			GetPrivateProfileString(Section, Key, "", Temp, 255, m_FileInfo.FullName);
			return int.Parse(Temp.ToString());
		}
		
		/// <summary>
		/// Parsing uses the invariant culture, so "2.5" reads as two and a half whatever the
		/// system's decimal separator. An empty value throws.
		/// </summary>
		public double ReadDouble(string Section, string Key)
		{
			StringBuilder Temp = new StringBuilder(255);		
			GetPrivateProfileString(Section, Key, "", Temp, 255, m_FileInfo.FullName);
			return double.Parse(Temp.ToString(), CultureInfo.InvariantCulture);
		}
	}
}
