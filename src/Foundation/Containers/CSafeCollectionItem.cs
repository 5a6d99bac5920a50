/*
 * Base item that stores the key passed to its constructor and exposes it read-only through Key;
 * subclasses can still reassign m_Key.
 */
using System;

namespace Sh3Gen2.Foundation.Containers
{
	public class CSafeCollectionItem : ISafeCollectionItem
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
		public CSafeCollectionItem(string Key)
		{
			m_Key = Key;
		}
		#endregion
	}
}
