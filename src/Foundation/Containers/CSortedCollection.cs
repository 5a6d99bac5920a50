/*
 * Keeps items in list order in CollectionBase's List plus a SortedList mapping each key to its
 * item's position there. Each add, insert and removal updates both and shifts stored positions so
 * every key keeps pointing at its own item; GetKeyList returns keys sorted, not in list order.
 */
using System;
using System.Collections;

namespace Sh3Gen2.Foundation.Containers
{
	public abstract class CSortedCollection : CollectionBase
	{
		#region Class Members
		private SortedList m_List = new SortedList();
		#endregion
		
		#region Class Constructor
		public CSortedCollection(){}
		#endregion

		#region Method GetKeyList
		public System.Collections.IList GetKeyList()
		{
			return m_List.GetKeyList();
		}
		#endregion

		#region Method RemoveAtKey
		public void RemoveAtKey(string Key)
		{
			// An unknown key yields null from the SortedList, and the cast to int throws.
			int index = (int)m_List[Key];
			
			m_List.Remove(Key);
			List.RemoveAt(index);
			
			// Example: A, B, C at 0, 1, 2; removing B drops slot 1 and decrease moves C from 2 to
			// 1.
			decrease(index);
		}
		#endregion
		
		#region Method RemoveAtIndex
		public void RemoveAtIndex(int Index)
		{
			m_List.RemoveAt(m_List.IndexOfValue(Index));
			List.RemoveAt(Index);
			
			decrease(Index);
		}
		#endregion

		#region Method IndexOf
		public int IndexOf(string Key)
		{
			return List.IndexOf(List[(int)m_List[Key]]);
		}
		#endregion
		
		#region Methods decrease increase
		private void decrease(int Index)
		{
			System.Collections.IList values = m_List.GetValueList();
			
			for (int i = 0; i < m_List.Count; i++)
			{
				if ((int)values[i] >= Index)
				{
					m_List.SetByIndex(i, (int)values[i]-1);
				}
			}
		}
		
		private void increase(int Index)
		{
			System.Collections.IList values = m_List.GetValueList();
			
			for (int i = 0; i < m_List.Count; i++)
			{
				if ((int)values[i] >= Index)
				{
					m_List.SetByIndex(i, (int)values[i]+1);
				}
			}
		}
		#endregion
		
		#region Method add
		protected int add(object Item, string Key)
		{
			// Mapping the key to List.Count before the append gives exactly the new item's
			// position.
			m_List.Add(Key, List.Count);
			List.Add(Item);
			
			return (int)m_List[Key];
		}
		#endregion
		
		#region Method insert
		protected void insert(int Index, object Item, string Key)
		{
			// a key already held throws here, before any index moves
			m_List.Add(Key, Index);
			increase(Index);
			// increase has just shifted the new key's own entry to Index+1 with the rest, so it is
			// set back here.
			m_List[Key] = Index;
			List.Insert(Index, Item);
		}
		#endregion
		
		#region Method remove
		protected void remove(object Item)
		{
			int index = List.IndexOf(Item);
			
			// For an item not in the list both lookups give -1 and RemoveAt throws before anything
			// changes.
			m_List.RemoveAt(m_List.IndexOfValue(List.IndexOf(Item)));
			List.Remove(Item);
			
			decrease(index);
		}
		#endregion

		#region Method indexOf
		protected int indexOf(object Item)
		{
			return List.IndexOf(Item);
		}
		#endregion
		
		#region Method contains
		protected bool contains(object Item)
		{
			return List.Contains(Item);
		}
		#endregion

		#region Method item
		protected object item(string Key)
		{
			return List[(int)m_List[Key]];
		}
		
		protected object item(int Index)
		{
			return List[Index];
		}
		#endregion
	}
}
