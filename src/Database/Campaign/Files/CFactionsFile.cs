/*
 * Reads and writes a campaign's factions as XML. Each Faction element carries a Key attribute and
 * Intelligence, Side and Sphere child elements. The Property_Factions getter walks the Faction
 * elements in the base class's in-memory document and builds a CFactions collection. It parses
 * intelligence with the invariant culture and resolves side and sphere through CPeriod.GetSide.
 * The setter clears the Factions element and rebuilds it from a collection, writing the same four
 * values back. Neither accessor touches the disk; Save writes the document and turns any failure
 * into a false result.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;

using Sh3Gen2.Services;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Foundation.Data;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Database.Campaign.Files
{
	/// <summary>
	/// XML file holding the factions of a campaign.
	/// </summary>
	public class CFactionsFile : CXmlNodeFile, IBufferFile
	{
		#region public

		public static string Extension = "factions";
		/// <summary>
		/// Passed to the base constructor as the initial XML. Its Factions root is empty, so with
		/// this content the getter returns an empty CFactions.
		/// </summary>
		public static string Xml_LoadXml =
		  "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		  "<!--Sh3Gen Factions File, version 0.5.0-->" +
		  "<!--(c) Alex Sample 2006-->" +
		  "<Factions>" +
		  "</Factions>";

		public static string Tag_Key = "Key";
		public static string XPath_Factions = "//Factions";
		/// <summary>
		/// Descendant-axis path: it matches Faction elements at any depth below any Factions
		/// element, not only direct children.
		/// </summary>
		public static string XPath_Faction = "//Factions//Faction";

		public static string Tag_Factions = "Factions";
		public static string Tag_Faction = "Faction";
		public static string Tag_Intelligence = "Intelligence";
		public static string Tag_Side = "Side";
		public static string Tag_Sphere = "Sphere";

		protected FileInfo m_File;

		public CFactionsFile(string Key, string Filename) : base(Key, Filename, Xml_LoadXml)
		{
			// Only wraps the path; constructing a FileInfo does not require the file to exist.
			m_File = new FileInfo(Filename);
		}

		public FileInfo File
		{
			get
			{
				return m_File;
			}
		}
		public CFactions Property_Factions
		{
			get
			{
				XmlNode factions_node = getNode(XPath_Factions);
				// A document without a Factions element yields an empty collection rather than an
				// error.
				if (factions_node == null)
					return new CFactions();

				XmlNodeList faction_nodes = getNodes(XPath_Faction);
				CFactions factions = new CFactions();

				foreach (XmlNode faction_node in faction_nodes)
				{
					// GetAttribute returns an empty string when the attribute is absent, so a
					// missing or empty Key throws and aborts the whole read, not just this
					// faction.
					string key = ((XmlElement)faction_node).GetAttribute(Tag_Key);
					if (key == "") throw new Exception();
					// The key is used for both constructor arguments of CFaction.
					CFaction faction = new CFaction(key, key);

					XmlNode tmp_IntelligenceNode;
					XmlNode tmp_SideNode;
					XmlNode tmp_SphereNode;

					// SelectSingleNode is relative to this Faction element. A missing
					// Intelligence, Side or Sphere child yields null, so the InnerText access
					// throws and the getter fails.
					tmp_IntelligenceNode = faction_node.SelectSingleNode(Tag_Intelligence);
					// The invariant culture matches the setter, so a value written as "0.75" reads
					// back as 0.75 on any locale.
					double intelligence_level = double.Parse(tmp_IntelligenceNode.InnerText, CultureInfo.InvariantCulture);

					tmp_SideNode = faction_node.SelectSingleNode(Tag_Side);
					CSide side = CPeriod.GetSide(tmp_SideNode.InnerText);

					tmp_SphereNode = faction_node.SelectSingleNode(Tag_Sphere);
					// Sphere is resolved through the same side lookup as Side and stored as a
					// CSide.
					CSide sphere = CPeriod.GetSide(tmp_SphereNode.InnerText);

					faction.Set(side, sphere, intelligence_level);

					factions.Add(faction);
				}

				return factions;
			}
			set
			{
				//
				// remove any child
				//
				XmlNode factions_node = getNode(XPath_Factions);
				// RemoveAll drops every existing child, so the stored list is replaced by value
				// rather than merged with it.
				if (factions_node != null) factions_node.RemoveAll();

				// construct new
				foreach (CFaction faction in value)
				{
					//
					// construct the nodes
					//
					XmlNode faction_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Faction, null);

					XmlAttribute faction_node_attribute_key = m_XmlDocument.CreateAttribute(Tag_Key);
					// Written from faction.Key, which the getter reads back as both key and name.
					faction_node_attribute_key.Value = faction.Key;
					faction_node.Attributes.Append(faction_node_attribute_key);

					XmlNode intelligence_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Intelligence, null);
					// Written with the invariant culture so the getter's invariant parse
					// round-trips it; 0.5 becomes "0.5".
					intelligence_node.InnerText = faction.IntelligenceLevel.ToString(CultureInfo.InvariantCulture);
					faction_node.AppendChild(intelligence_node);

					XmlNode side_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Side, null);
					// Side and Sphere are stored by their Key strings, which the getter turns back
					// into CSide objects via CPeriod.GetSide.
					side_node.InnerText = faction.Side.Key;
					faction_node.AppendChild(side_node);

					XmlNode sphere_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Sphere, null);
					sphere_node.InnerText = faction.Sphere.Key;
					faction_node.AppendChild(sphere_node);

					// append
					factions_node.AppendChild(faction_node);
				}
			}
		}
		/// <summary>
		/// Any exception from the base save is swallowed; callers only see true or false.
		/// </summary>
		public bool Save()
		{
			try
			{
				save();
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion


	}
}
