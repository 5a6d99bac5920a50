/*
 * A shape of three points keyed by a fresh GUID, plus a collection that wraps the base collection
 * and casts results to CAngle.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Geometry
{
	public class CAngle : CSafeCollectionItem
	{
		public C3dPoint Coordinate1 = null;
		public C3dPoint Coordinate2 = null;
		public C3dPoint Coordinate3 = null;
		
		/// <summary>
		/// Each instance gets a new GUID key, so two angles over the same points are still distinct
		/// entries. The points are stored by reference, not copied.
		/// </summary>
		public CAngle(C3dPoint Coordinate1, C3dPoint Coordinate2, C3dPoint Coordinate3)
			: base (System.Guid.NewGuid().ToString())
		{
			this.Coordinate1 = Coordinate1;
			this.Coordinate2 = Coordinate2;
			this.Coordinate3 = Coordinate3;
		}
	}
	
	public class CAngles : CSafeCollection
	{
		public int Add(CAngle Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CAngle Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CAngle Item)
		{
			base.Remove(Item);
		}
		
		public new CAngle Item(string Key)
		{
			return (CAngle)(base.Item(Key));
		}
		
		public new CAngle Item(int Index)
		{
			return (CAngle)(base.Item(Index));
		}
		
		public bool Contains(CAngle Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CAngle Item)
		{
			return base.IndexOf(Item);
		}
	}
}
