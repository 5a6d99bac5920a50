/*
 * A point carrying optional text, keyed by a fresh GUID, that renders itself as a comma-separated
 * line. The collection class forwards to the base collection and casts results to CAnnotation.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Geometry
{
	public class CAnnotation : CSafeCollectionItem
	{
		//C3dPoint Point
		public C3dPoint Coordinates = null;
		
		//String Text
		public string Text = null;
		
		/// <summary>
		/// The two-dimensional point becomes a new three-dimensional one with height 0, so later
		/// changes to the caller's point do not reach the annotation.
		/// </summary>
		public CAnnotation(C2dPoint Point)
			: base (System.Guid.NewGuid().ToString())
		{
			Coordinates = new C3dPoint(Point);
			Text = null;
		}
		
		public CAnnotation(C2dPoint Point, string Text)
			: base (System.Guid.NewGuid().ToString())
		{
			Coordinates = new C3dPoint(Point);
			this.Text = Text;
		}
		
		/// <summary>
		/// Here the caller's point object itself is stored, so changes to it show up in Coordinates
		/// and in Compiled.
		/// </summary>
		public CAnnotation(C3dPoint Point)
			: base (System.Guid.NewGuid().ToString())
		{
			Coordinates = Point;
			Text = null;
		}
		
		public CAnnotation(C3dPoint Point, string Text)
			: base (System.Guid.NewGuid().ToString())
		{
			Coordinates = Point;
			this.Text = Text;
		}
		
		protected string m_Compiled = null;
		protected void compile()
		{
			m_Compiled = "";
			m_Compiled = m_Compiled + Coordinates.Longitude.ToString() + ",";
			m_Compiled = m_Compiled + Coordinates.Latitude.ToString() + ",";
			m_Compiled = m_Compiled + Coordinates.Height.ToString();
			m_Compiled = m_Compiled + "," + Text;
		}
		
		/// <summary>
		/// Rebuilt on every read. A point (1, 2, 0) with text "Port" gives "1,2,0,Port". Null text
		/// still leaves the trailing comma, giving "1,2,0,".
		/// </summary>
		public string Compiled
		{ 
			get
			{
				compile();
				return m_Compiled;
			}
		}
	}
	
	public class CAnnotations : CSafeCollection
	{
		public int Add(CAnnotation Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CAnnotation Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CAnnotation Item)
		{
			base.Remove(Item);
		}
		
		public new CAnnotation Item(string Key)
		{
			return (CAnnotation)(base.Item(Key));
		}
		
		public new CAnnotation Item(int Index)
		{
			return (CAnnotation)(base.Item(Index));
		}
		
		public bool Contains(CAnnotation Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CAnnotation Item)
		{
			return base.IndexOf(Item);
		}
	}
}
