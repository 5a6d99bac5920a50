/*
 * Defines a keyed name entry and two typed wrappers over CSafeCollection: CNames holds CName
 * items, and CNamesCollection holds CNames lists, so names can be grouped under a key. Each
 * wrapper method forwards to the base collection and casts lookups back to the element type.
 */
using System;
using System.Collections.Generic;
using Sh3Gen2.Foundation.Containers;
using Sh3Gen2.Database.Campaign;

namespace Sh3Gen2.Database.Dictionary
{
	public class CName : CSafeCollectionItem
	{
		public string Name = null;
		
		public CName(string Key, string Name) : base(Key)
		{
			this.Name = Name;
		}
	}
	
	public class CNames : CSafeCollection
	{
		public CNames()
		{
		}
		
		/// <summary>
		/// This keyed constructor lets a list be stored and found inside a CNamesCollection;
		/// CTheater.AddConvoy creates one per faction, keyed by the faction key.
		/// </summary>
		public CNames(string Key) : base(Key)
		{
		}
		
		public int Add(CName Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CName Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CName Item)
		{
			base.Remove(Item);
		}
		
		public new CName Item(string Key)
		{
			return (CName)base.Item(Key);
		}
		
		public new CName Item(int Index)
		{
			return (CName)base.Item(Index);
		}
		
		public bool Contains(CName Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CName Item)
		{
			return base.IndexOf(Item);
		}
	}

	public class CNamesCollection : CSafeCollection
	{
		public int Add(CNames Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CNames Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CNames Item)
		{
			base.Remove(Item);
		}
		
		public new CNames Item(string Key)
		{
			return (CNames)base.Item(Key);
		}
		
		public new CNames Item(int Index)
		{
			return (CNames)base.Item(Index);
		}
		
		public bool Contains(CNames Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CNames Item)
		{
			return base.IndexOf(Item);
		}
	}
}
