/*
 * A two-point segment keyed by a fresh GUID, plus a collection that forwards to the base
 * collection and casts results to CRuler.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Geometry
{
	public class CRuler : CSafeCollectionItem
	{
		public C3dPoint Coordinate1 = null;
		public C3dPoint Coordinate2 = null;
		
		/// <summary>
		/// Each ruler gets its own GUID key, so equal endpoints still make separate entries. The
		/// points are held by reference.
		/// </summary>
		public CRuler(C3dPoint Coordinate1, C3dPoint Coordinate2)
			: base (System.Guid.NewGuid().ToString())
		{
			this.Coordinate1 = Coordinate1;
			this.Coordinate2 = Coordinate2;
		}
	}
	
	public class CRulers : CSafeCollection
	{
		public int Add(CRuler Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CRuler Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CRuler Item)
		{
			base.Remove(Item);
		}
		
		public new CRuler Item(string Key)
		{
			return (CRuler)(base.Item(Key));
		}
		
		public new CRuler Item(int Index)
		{
			return (CRuler)(base.Item(Index));
		}
		
		public bool Contains(CRuler Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CRuler Item)
		{
			return base.IndexOf(Item);
		}
	}
}
