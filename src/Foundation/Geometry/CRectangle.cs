/*
 * An axis-aligned box given by its lower-left and upper-right corners, with a point test, plus a
 * collection that casts base results to CRectangle.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Geometry
{
	public class CRectangle : CSafeCollectionItem
	{
		public C2dPoint LeftLower = null;
		public C2dPoint RightUpper = null;
		
		public CRectangle(string Key, C2dPoint LeftLower, C2dPoint RightUpper)
			: base(Key)
		{
			this.LeftLower = LeftLower;
			this.RightUpper = RightUpper;
		}
		
		/// <summary>
		/// The constructor does not set this, so it stays null until assigned.
		/// </summary>
		public string Name = null;
		
		/// <summary>
		/// The test is half-open: lower and left edges count as inside, upper and right edges do
		/// not. With corners (0,0) and (10,10), the point (0,5) is inside and (10,5) is outside.
		/// </summary>
		public bool ContainsPoint(C2dPoint Point)
		{
			bool Contains = false;
			
			if ((Point.Longitude >= (LeftLower.Longitude)) & (Point.Longitude < (RightUpper.Longitude)) & (Point.Latitude >= (LeftLower.Latitude)) & (Point.Latitude < (RightUpper.Latitude)))
			{
				Contains = true;
			}
			
			return Contains;
		}
	}
	
	public class CRectangles : CSafeCollection
	{
		public int Add(CRectangle Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CRectangle Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CRectangle Item)
		{
			base.Remove(Item);
		}
		
		public new CRectangle Item(string Key)
		{
			return (CRectangle)(base.Item(Key));
		}
		
		public new CRectangle Item(int Index)
		{
			return (CRectangle)(base.Item(Index));
		}
		
		public bool Contains(CRectangle Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CRectangle Item)
		{
			return base.IndexOf(Item);
		}
	}
}
