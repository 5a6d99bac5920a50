/*
 * Keyed collection that is itself a keyed item, so collections can be stored inside other
 * collections and found by their Key. Each public method forwards to the protected helpers of the
 * sorted base, taking the key from the item's own Key property.
 */
using System;

namespace Sh3Gen2.Foundation.Containers
{
	public class CSafeCollection : CSortedCollection, Containers.ISafeCollectionItem
	{
		#region Class Members
		protected string m_Key;
		#endregion
		
		#region Class Properties
		public string Key
		{
			get
			{
				return m_Key;
			}
		}
		#endregion
		
		#region Class Constructor
		public CSafeCollection()
		{
			// Without an explicit key a new GUID string is used, so unkeyed collections do not
			// clash when added to the same parent.
			m_Key = System.Guid.NewGuid().ToString();
		}
		
		public CSafeCollection(string Key)
		{
			m_Key = Key;
		}
		#endregion

		#region Method Add
		public int Add(Sh3Gen2.Foundation.Containers.ISafeCollectionItem Item)
		{
			return add(Item, Item.Key);
		}
		#endregion
		
		#region Method Insert
		public void Insert(Sh3Gen2.Foundation.Containers.ISafeCollectionItem Item, int Index)
		{
			insert(Index, Item, Item.Key);
		}
		#endregion
		
		#region Method Remove
		public void Remove(Sh3Gen2.Foundation.Containers.ISafeCollectionItem Item)
		{
			remove(Item);
		}
		#endregion
		
		#region Method Item
		public object Item(string Key)
		{
			return item(Key);
		}
		
		public object Item(int Index)
		{
			return item(Index);
		}
		#endregion
		
		#region Method Contains
		public bool Contains(Sh3Gen2.Foundation.Containers.ISafeCollectionItem Item)
		{
			return contains(Item);
		}
		#endregion

		#region Method IndexOf
		public int IndexOf(Sh3Gen2.Foundation.Containers.ISafeCollectionItem Item)
		{
			return indexOf(Item);
		}
		#endregion
	}
}
