/*
 * Maps an XML file of named lists to a collection of name lists and back. The getter reads each
 * Names element under Collections into a keyed list, and the setter clears the Collections element
 * and rebuilds it from a collection. Save writes the document through the base class and reports
 * any failure as false. The NameKeys constructor flag decides whether each name carries its own
 * Key attribute, so reading and writing should use the same setting.
 */
namespace Sh3Gen2.Database.Dictionary.Files
{
	using System;
	using System.IO;

	using System.Xml;

	using Sh3Gen2.Foundation.Files;
	using Sh3Gen2.Database.Dictionary;


	public class CNamesCollectionFile : CXmlNodeFile, Sh3Gen2.Foundation.Files.IBufferFile, Sh3Gen2.Foundation.Containers.ISafeCollectionItem
	{
		public static string Extension = "names";



		/// <summary>
		/// Passed to the base constructor; it has an empty Collections root.
		/// </summary>
		public static string Xml_LoadXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!--Sh3Gen Names File, version 0.5.0--><!--(c) Jonas Keller 2006--><Collections></Collections>";

		public static string Tag_Key = "Key";

		public static string XPath_Collections = "//Collections";

		/// <summary>
		/// Matches Names elements at any depth below any Collections element.
		/// </summary>
		public static string XPath_Collection = "//Collections//Names";

		public static string Tag_Collections = "Collections";

		public static string Tag_Collection = "Names";

		public static string Tag_Name = "Name";



		public CNamesCollectionFile( string Key, string Filename, bool NameKeys ) : base( Key, Filename, CNamesCollectionFile.Xml_LoadXml )
		{
			this.m_File = new FileInfo( Filename );
			this.m_NameKeys = NameKeys;
		}

		public CNamesCollectionFile( string Key, string Filename ) : base( Key, Filename, CNamesCollectionFile.Xml_LoadXml )
		{
			this.m_File = new FileInfo( Filename );
		}



		/// <summary>
		/// Defaults to false, so the two-argument constructor keys names by position.
		/// </summary>
		private bool m_NameKeys = false;

		protected FileInfo m_File;

		public FileInfo File
		{
			get
			{
				return this.m_File;
			}
		}



		public CNamesCollection Property_NamesCollection
		{
			get
			{
				XmlNode Collections = this.getNode( CNamesCollectionFile.XPath_Collections );
				if( Collections == null )
				{
					// A file without a Collections element reads as an empty collection.
					return new CNamesCollection();
				}


				XmlNodeList CollectionNodeList = this.getNodes( CNamesCollectionFile.XPath_Collection );


				CNamesCollection NamesCollection = new CNamesCollection();

				foreach( XmlNode Collection in CollectionNodeList )
				{
					// Key
					string KeyValue = ((XmlElement)Collection).GetAttribute( CNamesCollectionFile.Tag_Key );
					// A list whose Key attribute is missing or empty aborts the whole read with an
					// exception.
					if( KeyValue == "" )
					{
						throw new Exception();
					}
					
					CNames Names = new CNames( KeyValue );



					XmlNodeList NodeList = Collection.SelectNodes( CNamesCollectionFile.Tag_Name );
					int i = 0;

					foreach( XmlNode Node in NodeList )
					{
						if( m_NameKeys )
						{
							// Key
							string NameKeyValue = ((XmlElement)Node).GetAttribute( CNamesCollectionFile.Tag_Key );

							Names.Add( new CName( NameKeyValue, Node.InnerText ) );
						}
						else
						{
							// Without name keys, a list with entries x and y gets the keys "0" and
							// "1".
							Names.Add( new CName( i.ToString(), Node.InnerText ) );
						}
						i++;
					}
					NamesCollection.Add( Names );
				}

				return NamesCollection;
			}
		
			set
			{
				XmlNode Collections = this.getNode( CNamesCollectionFile.XPath_Collections );
				if( Collections != null )
				{
					// RemoveAll drops the old children and any attributes on Collections, so the
					// written lists replace the existing ones rather than extend them.
					Collections.RemoveAll();
				}


				foreach( CNames Names in value )
				{
					// Collection
					XmlNode Collection = this.m_XmlDocument.CreateNode( XmlNodeType.Element, CNamesCollectionFile.Tag_Collection, null );

					// Key
					XmlAttribute KeyAttribute = this.m_XmlDocument.CreateAttribute( CNamesCollectionFile.Tag_Key );
					KeyAttribute.Value = Names.Key;
					Collection.Attributes.Append( KeyAttribute );


					foreach( CName Name in Names )
					{
						XmlNode Node = this.m_XmlDocument.CreateNode( XmlNodeType.Element, CNamesCollectionFile.Tag_Name, null );
						Node.InnerText = Name.Name;
						Collection.AppendChild( Node );

						if( m_NameKeys )
						{
							// Key
							XmlAttribute NameKeyAttribute = this.m_XmlDocument.CreateAttribute( CNamesCollectionFile.Tag_Key );
							NameKeyAttribute.Value = Name.Key;
							Node.Attributes.Append( NameKeyAttribute );
						}
					}

					Collections.AppendChild( Collection );
				}
			}
		}

		public bool Save()
		{
			try
			{
				base.save();

				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
