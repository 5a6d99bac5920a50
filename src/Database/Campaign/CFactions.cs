/*
 * Typed wrapper over the keyed collection for CFaction items: each method forwards to the base
 * class, and the Item lookups cast the result back to CFaction so callers get factions by key or
 * position without casting.
 */
using System;

using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Database.Campaign
{
	public class CFactions : CSafeCollection
	{
		#region Method Add
		public int Add(CFaction Item)
		{
			return base.Add(Item);
		}
		#endregion
		
		#region Method Insert
		public void Insert(CFaction Item, int Index)
		{
			base.Insert(Item, Index);
		}
		#endregion
		
		#region Method Remove
		public void Remove(CFaction Item)
		{
			base.Remove(Item);
		}
		#endregion
		
		#region Method Item
		public new CFaction Item(string Key)
		{
			return (CFaction)base.Item(Key);
		}
		
		public new  CFaction Item(int Index)
		{
			return (CFaction)base.Item(Index);
		}
		#endregion
		
		#region Method Contains
		public bool Contains(CFaction Item)
		{
			return base.Contains(Item);
		}
		#endregion

		#region Method IndexOf
		public int IndexOf(CFaction Item)
		{
			return base.IndexOf(Item);
		}
		#endregion
	}
}
