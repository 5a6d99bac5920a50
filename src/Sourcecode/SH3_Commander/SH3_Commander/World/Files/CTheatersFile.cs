using System;
using System.IO;
using System.Xml;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Database.World;

namespace Sh3Gen2.Database.World.Files
{
    public partial class CTheatersFile : CXmlNodeFile, IBufferFile
    {
        public static string Extension = "theaters";
        public static string Xml_LoadXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!--Sh3Gen Theaters File, version 0.5.0--><!--(c) Jan Mustermann 2006--><Theaters></Theaters>";
        public static string Tag_Key = "Key";
        public static string XPath_Theaters = "//Theaters";
        public static string XPath_Theater = "//Theaters//Theater";

        public static string Tag_Theaters = "Theaters";
        public static string Tag_Theater = "Theater";
        public static string Tag_Intelligence= "Intelligence";

        protected FileInfo m_File;
        public FileInfo File
        {
            get { return m_File; }
        }

        public CTheatersFile(String Key, String Filename) : base(Key, Filename, Xml_LoadXml)
        {
            m_File = new FileInfo(Filename);
        }
    }

    public partial class CTheatersFile
    {
        public CTheaters Property_Theaters
        {
            get
            {
                XmlNode __Theaters_Node = getNode( XPath_Theaters );
                if( __Theaters_Node == null ) return new CTheaters();
                XmlNodeList __Theaters_NodeList = getNodes(XPath_Theater);

                CTheaters Theaters = new CTheaters();
                XmlElement __Theaters_Element;
                String __Theaters_Key;
                CTheater __Theater;
				double Intelligence;      
				XmlNode __Intelligence_Node;
                foreach (XmlNode __Theater_Node in __Theaters_NodeList)
                {
                    __Theaters_Element = (XmlElement)__Theater_Node;
                    __Theaters_Key = __Theaters_Element.GetAttribute(Tag_Key);

                    if (__Theaters_Key == "")
                    {
                        throw new Exception();
                    }

                    __Theater = new CTheater(__Theaters_Key, __Theaters_Key);
						__Intelligence_Node = __Theater_Node.SelectSingleNode(Tag_Intelligence);
						Intelligence = Double.Parse(__Intelligence_Node.InnerText);
						__Theater.IntelligenceLevel = Intelligence;
                    Theaters.Add(__Theater);
                }
                return Theaters;
            }
            set
            {
                XmlNode __Theaters_Node = getNode( XPath_Theaters );
                // Yes, we have it already cached, so wipe it...
                if( __Theaters_Node != null ) __Theaters_Node.RemoveAll();

				XmlNode __Theater_Node;
				XmlAttribute __Theater_Attribute;
				XmlNode __Intelligence_Node;

                foreach( CTheater Theater in value)
                {
					__Theater_Node = m_XmlDocument.CreateNode( XmlNodeType.Element, Tag_Theater, null );
					__Theater_Attribute = m_XmlDocument.CreateAttribute(Tag_Key);
					__Theater_Attribute.Value = Theater.Key;
					__Theater_Node.Attributes.Append(__Theater_Attribute);
					
					__Intelligence_Node = m_XmlDocument.CreateNode( XmlNodeType.Element, Tag_Intelligence, null );
					__Intelligence_Node.InnerText = Theater.IntelligenceLevel.ToString();
					__Theater_Node.AppendChild(__Intelligence_Node);
					
					__Theaters_Node.AppendChild(__Theater_Node);
                }
            }
        }

        public bool Save()
        {
            try {
                this.save();
                return true; } catch {
                return false;
            }
        }
    }
}
