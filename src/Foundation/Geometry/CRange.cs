/*
 * A pair of points keyed by a fresh GUID, plus a collection that forwards to the base collection
 * and casts results to CRange.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Geometry
{
	public class CRange : CSafeCollectionItem
	{
		public C3dPoint Coordinate1 = null;
		public C3dPoint Coordinate2 = null;
		
		/// <summary>
		/// The GUID key makes each range a distinct entry even when the points are equal. Both
		/// points are held by reference.
		/// </summary>
		public CRange(C3dPoint Coordinate1, C3dPoint Coordinate2)
			: base(System.Guid.NewGuid().ToString())
		{
			this.Coordinate1 = Coordinate1;
			this.Coordinate2 = Coordinate2;
		}
	}
	
	public class CRanges : CSafeCollection
	{
		public int Add(CRange Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CRange Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CRange Item)
		{
			base.Remove(Item);
		}
		
		public new CRange Item(string Key)
		{
			return (CRange)(base.Item(Key));
		}
		
		public new CRange Item(int Index)
		{
			return (CRange)(base.Item(Index));
		}
		
		public bool Contains(CRange Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CRange Item)
		{
			return base.IndexOf(Item);
		}
	}
}
