using System;
using System.IO;
using System.Xml;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Files
{
	/// <summary>
	/// Base class of the XML data files: loads the file, or the default XML where the file does not exist.
	/// </summary>
	public class CXmlNodeFile : CSafeCollectionItem
	{
		#region Class Members
		protected XmlDocument m_XmlDocument = new XmlDocument();
		protected string m_Filename;
		#endregion
		
		#region Class Constructor
		public CXmlNodeFile(string Key, string Filename, string LoadXml) : base(Key)
		{
			m_Filename = Filename;
			
			if (new FileInfo(Filename).Exists)
			{
				m_XmlDocument.Load(Filename);
			}
			else
			{
				m_XmlDocument.LoadXml(LoadXml);
			}
		}
		#endregion
		
		#region Methods getNode getNodes
		protected XmlNode getNode(string XPath)
		{
			return m_XmlDocument.SelectSingleNode(XPath);
		}
		
		protected XmlNodeList getNodes(string XPath)
		{
			return m_XmlDocument.SelectNodes(XPath);
		}
		#endregion
		
		#region Method save
		protected void save()
		{
			m_XmlDocument.Save(m_Filename);
		}
		#endregion
	}
}
