/*
 * Reads and writes a campaign's standing orders as XML. Each Order element has Key, Year, Month
 * and Day attributes and a Blocks child. Blocks holds Block elements, each with a Format attribute
 * and a Text child. The Property_Orders getter rebuilds a CStandingOrders collection from the
 * in-memory document, adding each block's text and format to its order in document order. The
 * setter clears Orders and writes every order back, taking each block's format text from the
 * order's FormatStrings by the line's key. Save persists the document and reports failure as
 * false.
 */
using System;
using System.IO;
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
    /// XML file holding the standing orders of a campaign.
    /// </summary>
    public class COrdersFile : CXmlNodeFile, IBufferFile
    {
        #region public

        /// <summary>
        /// Block format as read back: only the exact attribute text "None" maps to None, and any
        /// other value, including a missing attribute, becomes Standard.
        /// </summary>
        public enum Format
        {
            None,
            Standard
        }

        public static string Extension = "orders";
        /// <summary>
        /// Passed to the base constructor as the initial XML. Its Orders root is empty, so with
        /// this content the getter returns an empty CStandingOrders.
        /// </summary>
        public static string Xml_LoadXml =
          "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
          "<!--Sh3Gen Orders File, version 0.6.0-->" +
          "<!--(c) Alex Sample 2006-->" +
          "<Orders>" +
          "</Orders>";

        public static string XPath_Orders = "//Orders";
        /// <summary>
        /// Descendant-axis path: it matches Order elements at any depth below any Orders element.
        /// </summary>
        public static string XPath_Order = "//Orders//Order";
        public static string XPath_Block = "//Orders//Order//Blocks//Block";

        public static string Tag_Orders = "Orders";
        public static string Tag_Order = "Order";
        public static string Tag_Key = "Key";
        public static string Tag_Blocks = "Blocks";
        public static string Tag_Block = "Block";
        public static string Tag_Text = "Text";
        public static string Tag_Format = "Format";
        public static string Tag_Year = "Year";
        public static string Tag_Month = "Month";
        public static string Tag_Day = "Day";
        public static string Tag_Hour = "Hour";
        public static string Tag_Minute = "Minute";

        #endregion

        #region protected

        protected FileInfo m_File;

        #endregion

        #region constructor

        public COrdersFile(string Key, string Filename) : base(Key, Filename, Xml_LoadXml)
        {
            // Only wraps the path; the file need not exist for this to succeed.
            m_File = new FileInfo(Filename);
        }

        #endregion
        #region Property_File

        public FileInfo File
        {
            get
            {
                return m_File;
            }
        }

        #endregion
        #region Property_Orders

        public CStandingOrders Property_Orders
        {
            get
            {
                XmlNode orders_node = getNode(XPath_Orders);
                // Without an Orders element the result is an empty collection rather than an
                // error.
                if (orders_node == null)
                    return new CStandingOrders();

                XmlNodeList order_nodes = getNodes(XPath_Order);
                CStandingOrders orders = new CStandingOrders();

                foreach (XmlNode order_node in order_nodes)
                {
                    string key = ((XmlElement)order_node).GetAttribute(Tag_Key);
                    // An absent Key attribute reads as an empty string and aborts the whole read
                    // with an exception.
                    if (key == "") throw new Exception();
                    // int.Parse throws on a missing attribute, because it reads as an empty
                    // string, or on non-digits. The DateTime constructor then throws for an
                    // impossible date such as month 13 or 30 February. The time part is midnight.
                    int year = int.Parse(((XmlElement)order_node).GetAttribute(Tag_Year));
                    int month = int.Parse(((XmlElement)order_node).GetAttribute(Tag_Month));
                    int day = int.Parse(((XmlElement)order_node).GetAttribute(Tag_Day));
                    CStandingOrder order = new CStandingOrder(key, new DateTime(year, month, day));

                    // The relative path picks only Block elements under this order's own Blocks
                    // child, so blocks are never mixed across orders and keep document order.
                    XmlNodeList block_nodes = order_node.SelectNodes(Tag_Blocks + "/" + Tag_Block);

                    foreach (XmlNode block_node in block_nodes)
                    {
                        XmlNode text_node;
                        string format;
                        string text;
                        Format block_format;

                        // A Block without a Text child gives null here and the InnerText access
                        // below throws.
                        text_node = block_node.SelectSingleNode(Tag_Text);

                        format = ((XmlElement)block_node).GetAttribute(Tag_Format);
                        text = text_node.InnerText;

                        // Defaults to Standard; see Format for the mapping.
                        block_format = Format.Standard;
                        if (format == "None") block_format = Format.None;

                        order.Add(text, block_format);
                    }

                    orders.Add(order);
                }

                return orders;
            }
            set
            {
                //
                // remove any child of type OrderNode
                //
                XmlNode orders_node = getNode(XPath_Orders);
                // RemoveAll drops all existing content, so value replaces the stored orders
                // entirely.
                if (orders_node != null) orders_node.RemoveAll();

                // construct new
                foreach (CStandingOrder order in value)
                {
                    //
                    // construct the nodes
                    //
                    XmlNode order_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Order, null);

                    XmlAttribute order_node_attribute_key;
                    order_node_attribute_key = m_XmlDocument.CreateAttribute(Tag_Key);
                    order_node_attribute_key.Value = order.Key;
                    order_node.Attributes.Append(order_node_attribute_key);

                    XmlAttribute order_node_attribute_year;
                    order_node_attribute_year = m_XmlDocument.CreateAttribute(Tag_Year);
                    // Year, month and day are written as plain unpadded integers, such as 5 for
                    // May, which int.Parse in the getter reads back unchanged.
                    order_node_attribute_year.Value = order.Date.Year.ToString();
                    order_node.Attributes.Append(order_node_attribute_year);

                    XmlAttribute order_node_attribute_month;
                    order_node_attribute_month = m_XmlDocument.CreateAttribute(Tag_Month);
                    order_node_attribute_month.Value = order.Date.Month.ToString();
                    order_node.Attributes.Append(order_node_attribute_month);

                    XmlAttribute order_node_attribute_day;
                    order_node_attribute_day = m_XmlDocument.CreateAttribute(Tag_Day);
                    order_node_attribute_day.Value = order.Date.Day.ToString();
                    order_node.Attributes.Append(order_node_attribute_day);


                    // Blocks is appended even when the order has no text lines, so such an order
                    // reads back with zero blocks.
                    XmlNode blocks_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Blocks, null);
                    order_node.AppendChild(blocks_node);

                    // Each original text line becomes one Block. Its Format attribute is the Text
                    // of the FormatStrings entry with the same key as the line, and the getter
                    // maps only "None" back to Format.None.
                    foreach(CTextLine block in order.OriginalTextLines)
                    {
                        XmlNode block_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Block, null);
                        blocks_node.AppendChild(block_node);

                        XmlNode text_node = m_XmlDocument.CreateNode(XmlNodeType.Element, Tag_Text, null);
                        text_node.InnerText = block.Text;
                        block_node.AppendChild(text_node);

                        XmlAttribute block_format;
                        block_format = m_XmlDocument.CreateAttribute(Tag_Format);
                        block_format.Value = order.FormatStrings.Item(block.Key).Text;
                        block_node.Attributes.Append(block_format);
                    }


                    // append
                    orders_node.AppendChild(order_node);
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Exceptions from the base save are swallowed and reported as false.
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
