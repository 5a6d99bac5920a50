/*
 * Reads and writes the world's theaters, with their intelligence level, quadrants, locations and
 * rectangles, as an XML document held by the CXmlNodeFile base. The getter builds a fresh
 * CTheaters tree from the XML on every access. The setter replaces the contents of the Theaters
 * element with nodes built from the given tree; neither of them calls save, so Save must follow to
 * persist a set. readRectangles and writeArea are the shared read and write halves for quadrant
 * and location geometry, using invariant culture so numbers round-trip with a dot.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Database.World;
using Sh3Gen2.Foundation.Geometry;

namespace Sh3Gen2.Database.World.Files
{
    public partial class CTheatersFile : CXmlNodeFile, IBufferFile
    {
        public static string Extension = "theaters";
        /// <summary>
        /// This default XML, which holds an empty Theaters root element, is handed to the base
        /// constructor.
        /// </summary>
        public static string Xml_LoadXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!--Sh3Gen Theaters File, version 0.5.0--><!--(c) Jan Mustermann 2006--><Theaters></Theaters>";
        public static string Tag_Key = "Key";
        public static string XPath_Theaters = "//Theaters";
        /// <summary>
        /// This XPath matches Theater elements at any depth below any Theaters element.
        /// </summary>
        public static string XPath_Theater = "//Theaters//Theater";

        public static string Tag_Theaters = "Theaters";
        public static string Tag_Theater = "Theater";
        public static string Tag_Intelligence= "Intelligence";
        public static string Tag_Quadrant = "Quadrant";
        public static string Tag_Location = "Location";
        public static string Tag_Rectangle = "Rectangle";
        public static string Tag_Left = "Left";
        public static string Tag_Lower = "Lower";
        public static string Tag_Right = "Right";
        public static string Tag_Upper = "Upper";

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
                // A document without a Theaters element yields an empty collection rather than an
                // error.
                if( __Theaters_Node == null ) return new CTheaters();
                XmlNodeList __Theaters_NodeList = getNodes(XPath_Theater);

                CTheaters Theaters = new CTheaters();
                XmlElement __Theater_Element;
                String __Theater_Key;
                CTheater __Theater;
				double Intelligence;      
				XmlNode __Intelligence_Node;
                foreach (XmlNode __Theater_Node in __Theaters_NodeList)
                {
                    __Theater_Element = (XmlElement)__Theater_Node;
                    __Theater_Key = __Theater_Element.GetAttribute(Tag_Key);

                    // GetAttribute returns an empty string when Key is missing, so a keyless
                    // Theater raises a bare Exception and aborts the whole read.
                    if (__Theater_Key == "")
                    {
                        throw new Exception();
                    }

                    // The key also serves as the theater's Name. The Intelligence child must be
                    // present and hold an invariant-culture number.
                    __Theater = new CTheater(__Theater_Key, __Theater_Key);
						__Intelligence_Node = __Theater_Node.SelectSingleNode(Tag_Intelligence);
						Intelligence = Double.Parse(__Intelligence_Node.InnerText, CultureInfo.InvariantCulture);
						__Theater.IntelligenceLevel = Intelligence;

                    foreach (XmlNode __Quadrant_Node in __Theater_Node.SelectNodes(Tag_Quadrant))
                    {
                        CQuadrant __Quadrant = new CQuadrant(((XmlElement)__Quadrant_Node).GetAttribute(Tag_Key), ((XmlElement)__Quadrant_Node).GetAttribute(Tag_Key));
                        // Rectangles are read before AddQuadrant because AddQuadrant copies the
                        // quadrant's current rectangles into the theater's own list.
                        readRectangles(__Quadrant_Node, __Quadrant);
                        __Theater.AddQuadrant(__Quadrant);
                    }
                    foreach (XmlNode __Location_Node in __Theater_Node.SelectNodes(Tag_Location))
                    {
                        // The CLocation constructor adds the location to the theater's Locations;
                        // its rectangles are not merged into the theater's list.
                        CLocation __Location = new CLocation(((XmlElement)__Location_Node).GetAttribute(Tag_Key), ((XmlElement)__Location_Node).GetAttribute(Tag_Key), __Theater);
                        readRectangles(__Location_Node, __Location);
                    }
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
					// Each theater becomes a Theater element with a Key attribute, an Intelligence
					// child and one child per quadrant and location, the layout the getter reads
					// back. The theater's merged rectangles are not written, since AddQuadrant
					// rebuilds them on load.
					__Theater_Node = m_XmlDocument.CreateNode( XmlNodeType.Element, Tag_Theater, null );
					__Theater_Attribute = m_XmlDocument.CreateAttribute(Tag_Key);
					__Theater_Attribute.Value = Theater.Key;
					__Theater_Node.Attributes.Append(__Theater_Attribute);
					
					__Intelligence_Node = m_XmlDocument.CreateNode( XmlNodeType.Element, Tag_Intelligence, null );
					// Invariant culture writes a value such as 0.5 as "0.5" on every system
					// locale, which is the form Double.Parse in the getter expects.
					__Intelligence_Node.InnerText = Theater.IntelligenceLevel.ToString(CultureInfo.InvariantCulture);
					__Theater_Node.AppendChild(__Intelligence_Node);

					foreach (CQuadrant Quadrant in Theater.Quadrants)
					{
						__Theater_Node.AppendChild(writeArea(Tag_Quadrant, Quadrant));
					}
					foreach (CLocation Location in Theater.Locations)
					{
						__Theater_Node.AppendChild(writeArea(Tag_Location, Location));
					}
					
					__Theaters_Node.AppendChild(__Theater_Node);
                }
            }
        }

        /// <summary>
        /// Reads the rectangles of a quadrant or location, corners in SH3 map metres.
        /// </summary>
        protected void readRectangles(XmlNode Node, CArea Area)
        {
            foreach (XmlElement __Rectangle_Element in Node.SelectNodes(Tag_Rectangle))
            {
                // Rectangle keys are the area key, a space and a 1-based running number, so the
                // second rectangle of area "AB" is "AB 2". A missing or non-numeric corner
                // attribute makes Double.Parse throw.
                Area.Rectangles.Add(new CRectangle(Area.Key + " " + (Area.Rectangles.Count + 1).ToString(),
                    new C2dPoint(Double.Parse(__Rectangle_Element.GetAttribute(Tag_Left), CultureInfo.InvariantCulture), Double.Parse(__Rectangle_Element.GetAttribute(Tag_Lower), CultureInfo.InvariantCulture)),
                    new C2dPoint(Double.Parse(__Rectangle_Element.GetAttribute(Tag_Right), CultureInfo.InvariantCulture), Double.Parse(__Rectangle_Element.GetAttribute(Tag_Upper), CultureInfo.InvariantCulture))));
            }
        }

        /// <summary>
        /// Writes a quadrant or location with its rectangles.
        /// </summary>
        protected XmlNode writeArea(string Tag, CArea Area)
        {
            XmlElement __Area_Element = m_XmlDocument.CreateElement(Tag);
            __Area_Element.SetAttribute(Tag_Key, Area.Key);

            foreach (CRectangle Rectangle in Area.Rectangles)
            {
                XmlElement __Rectangle_Element = m_XmlDocument.CreateElement(Tag_Rectangle);
                // Left and Lower come from the LeftLower corner and Right and Upper from
                // RightUpper, in the same point order readRectangles uses, so a saved area reads
                // back with the same corners.
                __Rectangle_Element.SetAttribute(Tag_Left, Rectangle.LeftLower.Longitude.ToString(CultureInfo.InvariantCulture));
                __Rectangle_Element.SetAttribute(Tag_Lower, Rectangle.LeftLower.Latitude.ToString(CultureInfo.InvariantCulture));
                __Rectangle_Element.SetAttribute(Tag_Right, Rectangle.RightUpper.Longitude.ToString(CultureInfo.InvariantCulture));
                __Rectangle_Element.SetAttribute(Tag_Upper, Rectangle.RightUpper.Latitude.ToString(CultureInfo.InvariantCulture));
                __Area_Element.AppendChild(__Rectangle_Element);
            }
            return __Area_Element;
        }

        public bool Save()
        {
            // Any exception from the base save is swallowed and reported only as a false return.
            try {
                this.save();
                return true; } catch {
                return false;
            }
        }
    }
}
