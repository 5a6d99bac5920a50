/*
 * A single point keyed by a fresh GUID, plus a collection of them that forwards to the base
 * collection and casts results to CWaypoint.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Geometry
{
	public class CWaypoint : CSafeCollectionItem
	{
		public C3dPoint Coordinate = null;
		
		/// <summary>
		/// A new GUID per instance keeps waypoints at the same spot distinct. The point is stored
		/// by reference.
		/// </summary>
		public CWaypoint(C3dPoint Coordinate)
			: base (System.Guid.NewGuid().ToString())
		{
			this.Coordinate = Coordinate;
		}
	}
	
	public class CWaypoints : CSafeCollection
	{
		public int Add(CWaypoint Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CWaypoint Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CWaypoint Item)
		{
			base.Remove(Item);
		}
		
		public new CWaypoint Item(string Key)
		{
			return (CWaypoint)(base.Item(Key));
		}
		
		public new CWaypoint Item(int Index)
		{
			return (CWaypoint)(base.Item(Index));
		}
		
		public bool Contains(CWaypoint Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CWaypoint Item)
		{
			return base.IndexOf(Item);
		}
	}
}
